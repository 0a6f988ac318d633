/*
 * Lists useful phone numbers, preferring a fresh copy from UnidadeAtendWApi and falling back to
 * the local UnidadeAtendTelefoneDb table. The first load runs on a pool thread and fetches online
 * when connected, while a restart reads only the table. A successful fetch replaces the whole
 * table before display, and every view change goes through RunOnUiThread. Each row's button dials
 * that row's number.
 */
using NorraVan.Database;
using NorraVan.Model;
using NorraVan.Service;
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
using System.Threading.Tasks;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace DorveMex.Droid.View
{
	[Activity (Label = "Telefones Úteis")]			
	public class UnidadeAtend_Telefones : ListActivity
	{
		private ProgressBar prbConsulta;
		private TextView txvMensagem;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			this.SetContentView(Resource.Layout.UnidadeAtend_Telefone);
			this.ActionBar.Hide();

			//Iniciar variáveis e layout
			this.prbConsulta = this.FindViewById<ProgressBar>(Resource.Id.prbConsulta);
			this.prbConsulta.Visibility = ViewStates.Invisible;
			this.txvMensagem = this.FindViewById<TextView>(Resource.Id.txvMensagem);
			this.txvMensagem.Text = "";
			ImageButton btnBackMenu = this.FindViewById<ImageButton>(Resource.Id.Geral_btnBackMenu);
			if (btnBackMenu != null)
			{
				btnBackMenu.Click += delegate
				{
					Intent itnodMenu = new Intent(this, typeof(MainActivity));
					itnodMenu.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(itnodMenu);
				};
			}

			//Carregar informações
			System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados(false));
		}

		protected override void OnRestart()
		{
			base.OnRestart();

			//Iniciar variáveis e layout
			this.txvMensagem.Text = "";

			//Carregar informações
			CarregarDados(true);
		}

		/// <summary>
		/// usarDb forces the local table even when a connection exists. If the table is then empty,
		/// the no-connection message appears even on a connected device.
		/// </summary>
		private void CarregarDados(bool usarDb)
		{
			this.RunOnUiThread(() =>
				{
					this.prbConsulta.Visibility = ViewStates.Visible;
					this.txvMensagem.Visibility = ViewStates.Visible;
					this.txvMensagem.Text = "Pesquisando ...";
				}
			);

			try
			{
				// Verificar se está Online
				List<UnidadeAtendTelefone> listaTelefones = new List<UnidadeAtendTelefone>();
				// Either condition takes the table path, and both of its exits return before any
				// web call.
				if (!AndroidUtil.temConexaoInternet(this) || usarDb)
				{
					listaTelefones = this.getTelefonesDb();
					if (listaTelefones.Count <= 0)
					{ 
						this.RunOnUiThread(() =>
							{
								prbConsulta.Visibility = ViewStates.Gone;
								txvMensagem.Text = "Aparelho sem conexão com a Internet!";
							}
						);
						return;
					}

					this.RunOnUiThread(() =>
						{
							ExibirDados(listaTelefones);
						}
					);
					return;
				}

				// Carregar Telefones úteis
				UnidadeAtendWApi uniWapi = new UnidadeAtendWApi();
				// With ExecuteSynchronously the continuation runs on the thread that completes the
				// task, so its view changes go through RunOnUiThread.
				uniWapi.SelecionarTelefones().ContinueWith(t =>
					{
						if (!uniWapi.isTelefoneOk())
						{
							// A failed fetch falls back to the stored rows, and the screen gives
							// up with a retry message only when the table is also empty.
							listaTelefones = this.getTelefonesDb();
							if (listaTelefones.Count <= 0)
							{ 
								this.RunOnUiThread(() =>
									{
										prbConsulta.Visibility = ViewStates.Gone;
										txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
									}
								);
								return;
							}
						}
						else
						{
							// Retorno dos telefones úteis
							listaTelefones = uniWapi.getListaTelefones();
							try
							{ 
								//Salvar em DB
								UnidadeAtendTelefoneDb uniDb = new UnidadeAtendTelefoneDb();
								// Emptying the table and restarting its ID before the insert makes
								// it hold exactly the last successful download. If saving throws,
								// the downloaded list is still displayed.
								uniDb.DeleteAll();
								uniDb.ReinciaID();
								uniDb.InsertAll(listaTelefones.ToArray());
							}
							catch (Exception ex)
							{
								// This runs in the task continuation, so the toast goes through
								// RunOnUiThread.
								this.RunOnUiThread(() =>
									{
										Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
										toast.SetGravity(GravityFlags.Center, 0, 0);
										toast.Show();
									}
								);
							}
						}

						this.RunOnUiThread(() =>
							{
								ExibirDados(listaTelefones);
							}
						);
					}, TaskContinuationOptions.ExecuteSynchronously);
			}
			catch (Exception ex)
			{
				this.RunOnUiThread(() =>
					{
						Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
						toast.SetGravity(GravityFlags.Center, 0, 0);
						toast.Show();
						prbConsulta.Visibility = ViewStates.Gone;
						this.txvMensagem.Text = "";
					}
				);
			}
		}
			
		private List<UnidadeAtendTelefone> getTelefonesDb()
		{
			UnidadeAtendTelefoneDb uniTelDb = new UnidadeAtendTelefoneDb();
			return uniTelDb.GetAllItems().ToList();
		}
			
		/// <summary>
		/// A null list shows the no-data message. An empty, non-null list gets an empty adapter and
		/// the message is hidden.
		/// </summary>
		private void ExibirDados(List<UnidadeAtendTelefone> listaTelefones)
		{
			//Exibir informações da tela
			if (listaTelefones == null)
			{ 
				prbConsulta.Visibility = ViewStates.Gone;
				this.txvMensagem.Text = "Nenhuma informação encontrada.";
				return;
			}

			this.ListAdapter = new UnidadeAtend_TelefoneScreenAdapter(this, listaTelefones);
			prbConsulta.Visibility = ViewStates.Gone;
			this.txvMensagem.Text = "";
			this.txvMensagem.Visibility = ViewStates.Gone;
		}
	}

	// Classe - Adapter - da lista de telefones úteis
	public class UnidadeAtend_TelefoneScreenAdapter : BaseAdapter<UnidadeAtendTelefone> 
	{
		private List<UnidadeAtendTelefone> items;
		private Activity context;

		public UnidadeAtend_TelefoneScreenAdapter(Activity context, List<UnidadeAtendTelefone> items) : base()
		{
			this.context = context;
			this.items = items;
		}

		/// <summary>
		/// The row position doubles as its ID.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override UnidadeAtendTelefone this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
		{
			UnidadeAtendTelefone item = items[position];

			Android.Views.View view = convertView;
			if (view == null) // no view to re-use, create new
			{
				view = context.LayoutInflater.Inflate(Resource.Layout.UnidadeAtend_TelefonesItem, null);
				// Rows are recycled, so the click handler is added once per view and dials the
				// phone of the position the view shows now, kept in the button's Tag.
				ImageButton imgContato = view.FindViewById<ImageButton>(Resource.Id.imgContato);
				imgContato.Click += delegate
				{
					// Dials with the list's context, using the number at the position stored in
					// the button's Tag.
					AndroidUtil.chamarPhone(parent.Context, items[(int)imgContato.Tag].Telefone);
				};
			}

			view.FindViewById<TextView>(Resource.Id.txvItemSubtit).Text = item.Servico;
			view.FindViewById<TextView>(Resource.Id.txvItemHorario).Text = item.Telefone;
			// Set on every bind, for new and recycled views alike; otherwise a recycled row would
			// dial the number of the row it showed before.
			view.FindViewById<ImageButton>(Resource.Id.imgContato).Tag = position;

			return view;
		}
	}
}
