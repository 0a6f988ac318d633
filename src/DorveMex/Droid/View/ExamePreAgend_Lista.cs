/*
 * Shows the locally stored pre-scheduling exams in an expandable list, from which the user can go
 * back, cancel exams or move on. The list is read from ExamePreAgendDb on a pool thread at
 * creation and on the UI thread after a restart, and every view change goes through RunOnUiThread.
 * Cancelar deletes one exam by code, then reloads the list or closes the screen when none remain.
 * Continuar passes the five beneficiary extras this activity received on to
 * ExamePreAgend_PedMedico.
 */
using NorraVan.Service;
using NorraVan.Database;
using NorraVan.Model;
using DorveMex.Droid.View;
using System;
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
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace DorveMex.Droid.View
{
	[Activity (Label = "")]			
	public class ExamePreAgend_Lista : ExpandableListActivity
	{
		/// <summary>
		/// Replaced by each CarregarDados call and handed to a new adapter. After a load it is
		/// never empty, because a placeholder row stands in for an empty table.
		/// </summary>
		private List<ExamePreAgend> items;
		private ProgressBar prbConsulta;
		private Button btnContinuar;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			this.SetContentView(Resource.Layout.ExamePreAgend_Lista);
			this.ActionBar.Hide();

			//habilita o scroll virtual na barra
			this.ExpandableListView.FastScrollAlwaysVisible = true;
			this.ExpandableListView.FastScrollEnabled = true;

			this.prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
			this.prbConsulta.Visibility = ViewStates.Invisible;

			this.btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
			if (this.btnContinuar != null)
			{
				this.btnContinuar.Click += delegate
				{
					Continuar();
				};
			}
			ImageButton imbAdicionar = FindViewById<ImageButton>(Resource.Id.imbAdicionar);
			if (imbAdicionar != null)
			{
				imbAdicionar.Click += delegate
				{
					Adicionar();
				};
			}
			ImageButton btnBackMenu = FindViewById<ImageButton>(Resource.Id.Geral_btnBackMenu);
			if (btnBackMenu != null)
			{
				btnBackMenu.Click += delegate
				{
					Intent itnodMenu = new Intent(this, typeof(MainActivity));
					itnodMenu.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(itnodMenu);
				};
			}
			// Carrega os dados
			System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados());
		}

		/// <summary>
		/// Reloads the list when the user comes back from a later screen. Here the load runs
		/// directly on the UI thread.
		/// </summary>
		protected override void OnRestart()
		{
			base.OnRestart();

			//Carregar informações
			CarregarDados();
		}

		private void CarregarDados()
		{
			RunOnUiThread(() =>
			{
				this.prbConsulta.Visibility = ViewStates.Visible;
			}
			);

			ExamePreAgendDb examesDb = new ExamePreAgendDb();
			ExamePreAgend itemTemp = new ExamePreAgend();
			items = examesDb.GetItemsPorNome().ToList();
			// An empty table gives one placeholder with ID -1 and a message as its name, so the
			// list shows text instead of nothing.
			if (items.Count <= 0)
			{
				itemTemp.ID = -1;
				itemTemp.Nome = "Nenhuma informação encontrada.";
				items.Add(itemTemp);
			}

			RunOnUiThread(() =>
				{
					this.SetListAdapter(new ExamePreAgendScreenAdapter(this, items));
					prbConsulta.Visibility = ViewStates.Gone;
				}
			);
		}

		public void Adicionar()
		{ 
			this.Finish();
		}

		/// <summary>
		/// Deletes by Codigo, then counts the rows left: any remaining rows trigger a reload, and
		/// zero closes the screen through Adicionar.
		/// </summary>
		public void Cancelar(ExamePreAgend item)
		{
			ExamePreAgendDb examesDb = new ExamePreAgendDb();
			examesDb.DeletePorCodExame(item.Codigo);
			if(examesDb.Count() > 0)
			{
				// Há mais itens, recarregar total
				CarregarDados();
			}
			else
			{
				// Voltar para tela principal
				this.Adicionar();
			}
		}

		private void Continuar()
		{
			Intent intent = new Intent(this, typeof(ExamePreAgend_PedMedico));
			// Only these five extras are forwarded, and a missing one passes on as null.
			intent.PutExtra("NumCartao", this.Intent.GetStringExtra("NumCartao"));
			intent.PutExtra("NmBeneficiario", this.Intent.GetStringExtra("NmBeneficiario"));
			intent.PutExtra("NrTelefone", this.Intent.GetStringExtra("NrTelefone"));
			intent.PutExtra("NrCelular", this.Intent.GetStringExtra("NrCelular"));
			intent.PutExtra("CdEmail", this.Intent.GetStringExtra("CdEmail"));
			this.StartActivity(intent);
		}
	}
}
