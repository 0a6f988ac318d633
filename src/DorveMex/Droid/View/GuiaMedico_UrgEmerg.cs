/*
 * Static screen that only wires its two navigation buttons: one closes it and the other returns to
 * MainActivity.
 */
using NorraVan.Service;
using DorveMex.Droid.View;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System.Net.Http;
using Newtonsoft.Json;

namespace DorveMex.Droid.View
{
	[Activity (Label = "Guia Médico - Urgência")]			
	public class GuiaMedico_UrgEmerg : Activity
	{
		private Button btnVoltar = null;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.GuiaMedico_UrgEmerg);
			ActionBar.Hide();
			btnVoltar = FindViewById<Button>(Resource.Id.Geral_btnVoltar);
			btnVoltar.Visibility = ViewStates.Visible;
			if (btnVoltar != null)
			{
				btnVoltar.Click += delegate
				{
					this.Finish();
				};
			}
			ImageButton btnBackMenu = FindViewById<ImageButton>(Resource.Id.Geral_btnBackMenu);
			if (btnBackMenu != null)
			{
				btnBackMenu.Click += delegate
				{
					// ClearTop finishes the activities above an existing MainActivity in the task
					// instead of stacking another copy on top.
					Intent itnodMenu = new Intent(this, typeof(MainActivity));
					itnodMenu.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(itnodMenu);
				};
			}
		}
	}
}
