/*
 * Lets the user attach an image, taken with the camera or picked from storage, shows a preview of
 * it, and returns its name and path to the calling activity through SetResult. The selected file
 * lives in the static AppFile._file, which Pesquisar, OnActivityResult, CarregarImagem, Continuar
 * and the save and restore handlers all read or write. The order of calls is fixed: Pesquisar
 * chooses a target file or opens a picker, OnActivityResult sets AppFile._file and calls
 * CarregarImagem, and a successful preview enables Continuar. Continuar checks the file size and
 * returns Result.Ok with the file's name and path, while Voltar returns Result.Canceled.
 */
using System;
using Java.IO;
using Android.App;
using Android.OS;
using Android.Net;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Content;
using NorraVan.Model;
using NorraVan.Service;
using Java.Lang;
using NorraVan.Database;
using DorveMex.Droid.View;

namespace DorveMex.Droid.View
{
    [Activity(Label = "")]
    public class ExamePreAgend_Anexo : Activity
    {
        TextView txvMensagem, txvArquivo;
        ImageView imgArquivo;
        ImageButton btnVoltar;
        Button btnPesquisar, btnContinuar;
        RadioButton rbtnCamera, rbtnArquivo;
        /// <summary>
        /// Request codes that OnActivityResult uses to tell a camera result from a file-picker
        /// result.
        /// </summary>
        const int OPC_CAMERA = 100, OPC_ARQUIVO = 200;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExamePreAgend_Anexo);

            ActionBar.Hide();

            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";

            txvArquivo = FindViewById<TextView>(Resource.Id.txvArquivo);
            txvArquivo.Text = "";

            imgArquivo = FindViewById<ImageView>(Resource.Id.imgArquivo);
            // Starts with an empty preview.
            imgArquivo.SetImageBitmap(null);

            rbtnCamera = FindViewById<RadioButton>(Resource.Id.rbtnCamera);
            // The camera option is selected by default.
            rbtnCamera.Checked = true;

            rbtnArquivo = FindViewById<RadioButton>(Resource.Id.rbtnArquivo);

            btnPesquisar = FindViewById<Button>(Resource.Id.btnPesquisar);
            if (btnPesquisar != null)
            {
                btnPesquisar.Click += delegate {
                    Pesquisar();
                };
            }

            btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
            if (btnContinuar != null)
            {
                // Continuar stays disabled until CarregarImagem has shown an image.
                btnContinuar.Enabled = false;
                btnContinuar.Click += delegate {
                    Continuar();
                };
            }

            var btnVoltarHome = FindViewById<ImageButton>(Resource.Id.btnTopBarHome);
            if (btnVoltarHome != null)
            {
                btnVoltarHome.Click += (object sender, EventArgs e) =>
                {
                    var activity2 = new Intent(this, typeof(MainActivity));
                    activity2.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(activity2);
                };
            }

            btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += delegate {
                    Voltar();
                };
            }

            // AdjustPan pans the window instead of resizing it when the keyboard opens, and
            // StateHidden keeps the keyboard closed when the screen opens.
            Window.SetSoftInputMode(SoftInput.AdjustPan | SoftInput.StateHidden);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Voltar();
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            txvMensagem.Text = "";
            txvArquivo.Text = "";
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Saving the path lets the selection survive the activity being recreated, for example
            // while the camera app is in front.
            if (AppFile._file != null)
            {
                string arq = AppFile._file.AbsolutePath;
                outState.PutString("arquivo", arq);
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            // GetString returns null when nothing was saved, and then the preview is not rebuilt.
            string arq = savedState.GetString("arquivo");
            if (arq != null)
            {
                AppFile._file = new Java.IO.File(arq);
                CarregarImagem();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A cancelled camera or picker discards the pending file, so a later Continuar sees
            // null and returns as cancelled.
            if (resultCode == Result.Canceled)
            {
                AppFile._file = null;
                btnPesquisar.Enabled = true;
                return;
            }

            // The camera app writes to the AppFile._file that Pesquisar set before launching it,
            // so the result intent is not read.
            if (requestCode == OPC_CAMERA)
            {
                CarregarImagem();
                return;
            }

            if ((requestCode == OPC_ARQUIVO) && (data != null))
            {
                var uri = data.Data;
                // Turns the returned content Uri into a file path; on null no preview is loaded
                // and Continuar stays disabled.
                string pathResult = AndroidUtil.getPathToFile(this, uri);

                if (pathResult == null)
                {
                    AppFile._file = null;
                }
                else
                {
                    // Recupera o caminho do arquivo
                    AppFile._file = new Java.IO.File(pathResult);

                    CarregarImagem();
                }
            }
        }

        private void CarregarImagem()
        {
            try
            {
                // Broadcasts a media scan for the file so other apps, such as a gallery, can list
                // it.
                Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri contentUri = Android.Net.Uri.FromFile(AppFile._file);
                mediaScanIntent.SetData(contentUri);
                SendBroadcast(mediaScanIntent);

                // LoadAndResizeBitmap receives the image view's current height and the screen
                // height in pixels.
                int maxHeight = Resources.DisplayMetrics.HeightPixels;
                int imageHeight = imgArquivo.Height;
                AppFile.bitmap = BitmapHelpers.LoadAndResizeBitmap(AppFile._file.Path, imageHeight, maxHeight);

                if (AppFile.bitmap != null)
                {
                    imgArquivo.SetImageBitmap(AppFile.bitmap);

                    // Clears the static reference after the bitmap is handed to the view.
                    AppFile.bitmap = null;

                    // Continuar is enabled only after an image was decoded and shown.
                    btnContinuar.Enabled = true;
                }

                // Dispose of the Java side bitmap.
                System.GC.Collect();
            } catch (System.Exception ex) {
                Toast toast = Toast.MakeText (this, "Erro: " + ex.Message, ToastLength.Short);
                toast.SetGravity (GravityFlags.Center, 0, 0);
                toast.Show ();
            }

        }

        private void Pesquisar()
        {
            txvMensagem.Text = "";
            btnPesquisar.Enabled = false;
            btnContinuar.Enabled = false;

            try
            {
                // Drops any earlier selection before a new capture or pick starts.
                AppFile._file = null;

                if (rbtnCamera.Checked == true)
                {
                    if (!AndroidUtil.temCamera(this))
                    {
                        txvMensagem.Text = Geral.MENS_ERRO_CAMERA;
                        btnPesquisar.Enabled = true;
                        return;
                    }

                    
                    // Camera photos go into a Clinica_Exames folder under
                    // AndroidUtil.getPastaDestinoImagens(), and the folder is created if it does
                    // not exist.
                    AppFile._dir = new Java.IO.File(AndroidUtil.getPastaDestinoImagens(), "Clinica_Exames");
                    if (!AppFile._dir.Exists())
                    {
                        AppFile._dir.Mkdirs();
                    }
            
                    // The first pass always runs because i starts at 1 and AppFile._file is still
                    // null. After that the loop keeps trying the next number while the file
                    // exists: if prefix_1.jpg and prefix_2.jpg exist, it ends with prefix_3.jpg.
                    int i = 1;
                    while ((i == 1) || ((AppFile._file.Exists())))
                    {
                        string file = System.String.Format(Geral.getArquivoPreAgendExame() + "_{0}.jpg", i++);
                        AppFile._file = new Java.IO.File(AppFile._dir, file);
                    }

                    Intent intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
                    // ExtraOutput tells the camera app to write the full image to this file's Uri.
                    intent.PutExtra(Android.Provider.MediaStore.ExtraOutput, Android.Net.Uri.FromFile(AppFile._file));

                    StartActivityForResult(intent, OPC_CAMERA);
                }

                if (rbtnArquivo.Checked == true)
                {
                    // Assigns the activity's own Intent property, replacing the intent this
                    // activity was started with, and uses it as the picker request.
                    Intent = new Intent();
                    Intent.SetType("image/*");
                    Intent.SetAction("android.intent.action.GET_CONTENT");

                    StartActivityForResult(Intent.CreateChooser(Intent, "Selecione uma imagem"), OPC_ARQUIVO);
                }

                // Re-enabled right after the launch, without waiting for the result.
                btnPesquisar.Enabled = true;
            } catch (System.Exception ex) {
                btnPesquisar.Enabled = true;
                Toast toast = Toast.MakeText (this, "Erro: " + ex.Message, ToastLength.Short);
                toast.SetGravity (GravityFlags.Center, 0, 0);
                toast.Show ();
            }
        }

        private void Continuar()
        {
            // With no file selected, Continuar behaves like going back and returns a cancelled
            // result.
            if (AppFile._file == null)
            {
                Voltar();
                return;
            }

            // An oversized file shows a message with its size and returns no result, so the user
            // can choose another image.
            if (AppFile._file.Length() > AndroidUtil.MAX_SIZE_ARQ_UPLOAD)
            {
                txvMensagem.Text = AndroidUtil.getMensErroMaxSizeArqUpload(AppFile._file.Length());
                btnPesquisar.Enabled = true;
                return;
            }

            // The caller receives the file name in the "Arquivo" extra and the absolute path in
            // "ArquivoCaminho".
            Intent intent = new Intent();
            intent.PutExtra("Arquivo", AppFile._file.Name);
            intent.PutExtra("ArquivoCaminho", AppFile._file.AbsolutePath);
            SetResult(Result.Ok, intent);

            Finish();
        }

        private void Voltar()
        {
            SetResult(Result.Canceled);
            Finish();
        }

    }
}
