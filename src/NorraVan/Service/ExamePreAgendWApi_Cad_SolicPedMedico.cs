/*
 * Describes a doctor's order file attached to a request. The constructor takes the request number
 * and the file name, while the folder always starts as a fixed server path that callers can
 * overwrite afterwards.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_SolicPedMedico
    {
        public ExamePreAgendWApi_Cad_SolicPedMedico(long codSolic, string nomeArquivo)
        {
            CdSolicitacao = codSolic;
            TxLocalPedido = "C:\\inetpub\\wwwroot\\Portal\\Desenvolvimento\\Arquivos\\PreAgendamentoImagem";
            NoArquivo = nomeArquivo;
        }
        public long CdSolicitacao { get; set; }
        public string TxLocalPedido { get; set; }
        public string NoArquivo { get; set; }
    }
}
