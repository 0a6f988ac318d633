extern alias servidor;
using System;
using Android.App;
using DorveMex.Droid;

namespace DorveMex.Tests
{
    /// <summary>
    /// A screen test: an empty database, the replacement server in this process (the app reaches
    /// it through DORVEMEX_SERVIDOR), and the device with the app started at its launcher.
    /// </summary>
    public abstract class TesteDeTela : IDisposable
    {
        protected readonly servidor::Servidor.Servidor servidor;
        protected readonly Dispositivo dispositivo;

        protected TesteDeTela()
        {
            Ambiente.LimparBanco();
            servidor = new servidor::Servidor.Servidor();
            servidor.Iniciar(0);
            Environment.SetEnvironmentVariable("DORVEMEX_SERVIDOR", servidor.Base);
            dispositivo = new Dispositivo();
            dispositivo.Start(typeof(MainActivity).Assembly);
        }

        /// <summary>Opens the main menu and chooses entry i (and j of its submenu).</summary>
        protected void Menu(int i, int? j = null)
        {
            dispositivo.Tap("btnIniciar");
            dispositivo.ChooseMenu(i, j);
        }

        protected string Tela => dispositivo.CurrentActivity.GetType().Name;

        public void Dispose()
        {
            servidor.Parar();
            Environment.SetEnvironmentVariable("DORVEMEX_SERVIDOR", null);
        }
    }
}
