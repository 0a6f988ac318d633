using System;
using Android.Content;
using System.Diagnostics;
using Android.Content.PM;
using Android.Widget;
using Android.Views;
using Android.Net;
using Android.Util;
using Android.Locations;
using Android.Database;

namespace NorraVan.Service
{
	/// <summary>
	/// Classe utilitária que encapsula diversos método que acessam serviços do Telefone
	/// </summary>
	public class AndroidUtil
	{
		// Tamanho Padrão = 1 Megabyte
		private const int SIZE_PADRAO = 1048576;

		public const long MAX_SIZE_ARQ_UPLOAD = 2 * SIZE_PADRAO; // 2 Megabytes

		public static string getMensErroMaxSizeArqUpload (long tamanhoArquivo)
		{
			// MAX_SIZE_ARQ_UPLOAD/SIZE_PADRAO is long integer division, 2097152/1048576 = 2, and
			// "n1" formats it as "2.0" or "2,0" depending on the current culture.
			string strMaximoPermitido = (MAX_SIZE_ARQ_UPLOAD/SIZE_PADRAO).ToString ("n1");

			return "O tamanho do arquivo não pode ser maior que " + strMaximoPermitido + " megabytes";

		}


		/// <summary>
		/// Identifica se o dispositivo tem Conexão com a internet (Pode ser Wifi, 3G, 4G ou outro recurso habilitado)
		/// </summary>
		/// <returns><c>true</c> se tiver algum recurso disponível que permita conexão com a Internet. <c>false</c> caso contrário.</returns>
		/// <param name="ctx">Contexto da Activity que está verificando a execução.</param>
		public static bool temConexaoInternet (Context ctx)
		{
			var connectivityManager = (ConnectivityManager)ctx.GetSystemService (Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;

			// ActiveNetworkInfo is null when no network is active. IsConnected excludes a network
			// that is still connecting.
			if ((activeConnection != null) && (activeConnection.IsConnected)) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Identifica se existe algum App de Câmera pre-instalado (nativo) no Dispositivo
		/// </summary>
		/// <returns><c>true</c> se o dispositivo tiver ao menos um recurso de Camera(nativo) instalado. <c>false</c> caso contrário.</returns>
		/// <param name="ctx">Contexto da Activity que está verificando a execução.</param>
		public static bool temCamera(Context ctx)
		{
			Intent intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);            

			// MatchDefaultOnly keeps only activities that an implicit StartActivity could actually
			// reach.
			var availableActivities = ctx.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
			return availableActivities != null && availableActivities.Count > 0;
		}

		/// <summary>
		/// Dispara o recurso nativo do telefone para realizar uma chamada telefonica para o contato informado 
		/// no parâmetro "fone". A chamada somente será realizada após confirmação do usuário.
		/// </summary>
		/// <param name="ctx">Contexto da Activity que está disparando a chamada.</param>
		/// <param name="fone">Número do Telefone a ser efetivado a chamada.</param>
		public static void chamarPhone(Context ctx, string fone)
		{

            if (fone == null) { fone = ""; }
	
			// Only the text before the first "/" is dialed, so "3333-4444 / 5555-6666" dials
			// "3333-4444". Null becomes "" and gets the invalid-number toast.
			if (fone.Contains ("/")) {
                int pos = fone.IndexOf("/");
                fone = fone.Substring(0, pos).Trim();
			}

			if (string.IsNullOrEmpty (fone.Trim ())) {
				Toast toast = Toast.MakeText (ctx, "Número de Telefone inválido", ToastLength.Long);
				toast.SetGravity (GravityFlags.Center, 0, 0);
				toast.Show ();
				return;
			}

			Android.Net.Uri uri = Android.Net.Uri.Parse ("tel:" + fone);
			// ActionDial only fills in the dialer. The user still has to press call, and the
			// CALL_PHONE permission is not needed.
			Intent chamada = new Intent (Intent.ActionDial, uri);
			ctx.StartActivity (chamada);        
		}

		/// <summary>
		/// Retorna uma string que pode ser usada com o recurso nativo do telefone para pesquisar o endereço em mapa.
		/// </summary>
		/// <returns>O endereco mapa.</returns>
		/// <param name="logradouro">Parte do endereço Logradouro.</param>
		/// <param name="bairro">Parte do endereço Bairro.</param>
		/// <param name="cidade">Parte do endereço Cidade, que pode conter a cidade e o País, com o separador "/" entre eles.</param>
		public static string getEnderecoMapa (string logradouro, string bairro, string cidade)
		{
			// cidade and logradouro must not be null. "Recife/PE" gives cidadeNome "Recife" and
			// cidadePais "PE+Brasil", so the result ends ",+Recife+PE+Brasil". Spaces inside the
			// parts are kept.
			var cidadeCol = cidade.Split ('/');

			var cidadeNome = cidadeCol [0];
			var cidadePais = "Brasil";
			if (cidadeCol.Length > 1) {
				cidadePais = cidadeCol [1] + "+Brasil";
			}

			// The match ignores case, and everything from "COMPL:" on is dropped: "Rua A, 10
			// compl: sala 2" becomes "Rua A, 10".
			if (logradouro.ToUpper().Contains ("COMPL:")) {
			    int pos = logradouro.ToUpper ().IndexOf ("COMPL:");
			    logradouro = logradouro.Substring (0, pos).Trim ();
			}

			return logradouro +",+"+bairro +",+"+cidadeNome+"+"+cidadePais;
		}

		/// <summary>
		/// Dispara o recurso nativo do telefone para exibir um mapa, com a localização do endereço descrito no parametro "endereço".
		/// </summary>
		/// <param name="ctx">Contexto da Activity que está disparando.</param>
		/// <param name="endereco">Endereço a ser procurado no mapa.</param>
		public static void chamarMap (Context ctx, string endereco)
		{

            if (endereco == null) { endereco = ""; }

			if (string.IsNullOrEmpty (endereco.Trim ())) {
				Toast toast = Toast.MakeText (ctx, "Endereço inválido", ToastLength.Long);
				toast.SetGravity (GravityFlags.Center, 0, 0);
				toast.Show ();
				return;
			}

			LocationManager locationManager = ctx.GetSystemService (Context.LocationService) as LocationManager;
			Android.Net.Uri uri = Android.Net.Uri.Parse ("geo:0,0?q=" + endereco);

			// Turn-by-turn navigation is used only when a GPS provider exists and is enabled.
			// Otherwise the URI is a plain map search.
			if (locationManager.AllProviders.Contains (LocationManager.GpsProvider) && locationManager.IsProviderEnabled (LocationManager.GpsProvider)) {
				uri = Android.Net.Uri.Parse ("google.navigation:q=" + endereco);
			}

			if (!temConexaoInternet (ctx)) {
				Toast toast = Toast.MakeText (ctx, "Aparelho sem conexão com a Internet!", ToastLength.Long);
				toast.SetGravity (GravityFlags.Center, 0, 0);
				toast.Show ();
				return;
			}

			Intent mapa = new Intent (Intent.ActionView, uri);

			// StartActivity throws when no app handles the URI, and any failure here only shows a
			// toast.
			try {
				ctx.StartActivity (mapa);
			} catch {
				// GPS Não encontrado
				Toast toast = Toast.MakeText (ctx, "Aparelho sem recurso de localização!", ToastLength.Long);
				toast.SetGravity (GravityFlags.Center, 0, 0);
				toast.Show ();
			}
		}

		public static void chamarEmail(Context ctx, string destinatario, string destCopia, string assunto, string texto)
		{

			var mail = new Intent(Intent.ActionSend);
			// ExtraEmail and ExtraCc take string arrays. A null destCopia leaves out the CC. The
			// "message/rfc822" type restricts the handlers to mail apps.
			mail.PutExtra(Intent.ExtraEmail, new[] { destinatario });
			if (destCopia != null) { mail.PutExtra(Intent.ExtraCc, new[] { destCopia }); }

			mail.PutExtra(Intent.ExtraSubject, assunto);
			mail.PutExtra(Intent.ExtraText, texto);
			mail.SetType("message/rfc822");

			ctx.StartActivity(mail);

		}

		#region Metodos Gerais


		public static string getPastaDestinoDownload() {
			var destinationDirectory = Android.OS.Environment 
				.GetExternalStoragePublicDirectory (Android.OS.Environment.DirectoryDownloads);

			return destinationDirectory.Path;
		}

		public static string getPastaDestinoImagens() {


			var destinationDirectory = Android.OS.Environment 
				.GetExternalStoragePublicDirectory (Android.OS.Environment.DirectoryPictures);

			return destinationDirectory.Path;
		}
			
		/// <summary>
		/// Recupera o caminho físico de um arquivo, a partir de uma Uri.
		/// </summary>
		/// <returns>O caminho físico do arquivo.</returns>
		/// <param name="context">Contexto do App.</param>
		/// <param name="uri">Identificador da Uri.</param>
		public static String getPathToFile (Android.Content.Context context, Android.Net.Uri uri)
		{
			// DocumentProvider
			var path = "";
			// This is the DocumentsContract class declared below, not
			// Android.Provider.DocumentsContract.
			if (DocumentsContract.isDocumentUri(uri)) {
				// ExternalStorageProvider
				if (IsExternalStorageDocument(uri)) {
					// For the id "primary:Download/a.pdf" this returns the external storage root +
					// "/Download/a.pdf". Other volumes fall through and the method returns "".
					string[] split = DocumentsContract.getDocumentId(uri).Split(':');
					String type = split[0];

					if ("primary".Equals(type)) {
						return Android.OS.Environment.ExternalStorageDirectory + "/" + split [1];
					}
				} // DownloadsProvider
				else if (IsDownloadsDocument(uri)) {
					var id = DocumentsContract.getDocumentId(uri);
					// Newer versions give "raw:<path>", the path itself, or another text prefix,
					// which the downloads table cannot resolve.
					if (id.StartsWith("raw:")) return id.Substring(4);
					long idNum;
					if (!long.TryParse(id, out idNum)) return null;

					Android.Net.Uri contentUri = ContentUris.WithAppendedId(
						Android.Net.Uri.Parse("content://downloads/public_downloads"), idNum);

					path = GetDataColumn(context, contentUri, null, null);

				} // MediaProvider
				else if (IsMediaDocument(uri)) {
					// For the id "image:42" this queries the MediaStore images table with _id =
					// 42.
					string[] split = DocumentsContract.getDocumentId(uri).Split(':');
					string type = split[0];
					Android.Net.Uri contentUri = null;
					if ("image".Equals(type)) {
						contentUri = Android.Provider.MediaStore.Images.Media.ExternalContentUri;
					} else if ("video".Equals(type)) {
						contentUri = Android.Provider.MediaStore.Video.Media.ExternalContentUri;
					} else if ("audio".Equals(type)) {
						contentUri = Android.Provider.MediaStore.Audio.Media.ExternalContentUri;
					} else {
						return null;
					}

					var selection = "_id=?";
					var selectionArgs = new String[] { split[1] };

					path = GetDataColumn(context, contentUri, selection, selectionArgs);
				}
			} // MediaStore (and general)
			else {
				path = GetDataColumn(context, uri, null, null);
			}

			// The result is "" for a document URI that matches no branch, and null when the query
			// returns no row or the document id has no table to look it up in.
			return path;
		}

		private static String GetDataColumn(Android.Content.Context context, Android.Net.Uri uri, String selection, String[] selectionArgs)
		{

			ICursor cursor = null;
			var column = "_data";
			String[] projection = {
				column
			};
			try {
				cursor = context.ContentResolver.Query(uri, projection, selection, selectionArgs, null);
				// MoveToFirst is false on an empty cursor. Only the first row is read.
				if (cursor != null && cursor.MoveToFirst()) {
					var index = cursor.GetColumnIndexOrThrow(column);
					return cursor.GetString(index);
				}
			} finally {
				if (cursor != null)
					cursor.Close();
			}
			return null;
		}

		private static bool IsExternalStorageDocument(Android.Net.Uri uri)
		{
			return "com.android.externalstorage.documents".Equals(uri.Authority);
		}

		/**
     * @param uri The Uri to check.
     * @return Whether the Uri authority is DownloadsProvider.
     */
		private static bool IsDownloadsDocument(Android.Net.Uri uri)
		{
			return "com.android.providers.downloads.documents".Equals(uri.Authority);
		}

		/**
     * @param uri The Uri to check.
     * @return Whether the Uri authority is MediaProvider.
     */
		private static bool IsMediaDocument(Android.Net.Uri uri)
		{
			return "com.android.providers.media.documents".Equals(uri.Authority);
		}

		/**
     * @param uri The Uri to check.
     * @return Whether the Uri authority is Google Photos.
     */
		private static bool IsGooglePhotosUri(Android.Net.Uri uri)
		{
			return "com.google.android.apps.photos.content".Equals(uri.Authority);
		}

		#endregion
	}

	public class DocumentsContract
	{
		public const String EXTERNAL_STORAGE = "com.android.externalstorage.documents";
		public const String DOWNLOAD = "com.android.providers.downloads.documents";
		public const String MEDIA = "com.android.providers.media.documents";
		public const String GOOGLE_PHOTOS = "com.google.android.apps.photos.content";

		private static String DOCUMENT_URIS = EXTERNAL_STORAGE + " " + MEDIA + " " + DOWNLOAD + " " +
			GOOGLE_PHOTOS;

		public static String getDocumentId(Android.Net.Uri uri)
		{
			// Document URIs have the path "/document/<id>", and PathSegments are already decoded.
			// For example ".../document/primary%3ADownload%2Fa.pdf" gives
			// "primary:Download/a.pdf".
			if (uri.PathSegments.Count < 2) {
				throw new Exception("Not a document: " + uri.Path);
			}

			if (!PATH_DOCUMENT.Equals(uri.PathSegments[0])) {
				throw new Exception("Not a document: " + uri.Path);
			}

			return uri.PathSegments[1];
		}

		public static bool isDocumentUri(Android.Net.Uri uri)
		{
			if (uri.PathSegments.Count < 2) {
				return false;
			}

			if (!PATH_DOCUMENT.Equals(uri.PathSegments[0])) {
				return false;
			}

			// This is a substring test on the space-joined list in DOCUMENT_URIS, not an exact
			// match against one authority.
			return DOCUMENT_URIS.Contains(uri.Authority);
		}

		/// <summary>
		/// Declared after the methods that use it, but static field initializers run before any
		/// static member of the type is used, so the value is always set.
		/// </summary>
		private static String PATH_DOCUMENT = "document";
	}

}
