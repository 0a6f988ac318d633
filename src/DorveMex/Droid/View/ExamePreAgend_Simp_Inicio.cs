/*
 * Entry screen of the simplified pre-scheduling flow. Continuar opens ExamePreAgend_Usuario with
 * the VersaoSimp extra set to true, and the menu button returns to MainActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Pré-Agendamento - Início")]
    public class ExamePreAgend_Simp_Inicio : Android.App.Activity
    {
	    Button btnContinuar;
		
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.ExamePreAgend_Simp_Inicio_Activity);
			ActionBar.Hide();

			btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
			if (btnContinuar != null)
			{
				btnContinuar.Click += (object sender, EventArgs e) =>
				{
					Intent nextActivity = new Intent(this, typeof(ExamePreAgend_Usuario));
					// The boolean extra VersaoSimp marks the navigation to ExamePreAgend_Usuario
					// as coming from this simplified start screen.
					nextActivity.PutExtra("VersaoSimp", true);
					this.StartActivity(nextActivity);
				};
			}

			ImageButton btnMenu = FindViewById<ImageButton>(Resource.Id.btnMenu);
			if (btnMenu != null)
			{
				btnMenu.Click += (object sender, EventArgs e) =>
				{
					Intent nextActivity = new Intent(this, typeof(MainActivity));
					// ClearTop brings an existing MainActivity in the task to the top and finishes
					// the activities above it, rather than stacking a new copy.
					nextActivity.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(nextActivity);
				};
			}
		}

		protected override void OnRestart()
		{
			base.OnRestart();
		}
    }
}
