/*
 * Groups one beneficiary's data for exam pre-scheduling: card and identity, address, phone and
 * email, message preferences, a data code, the client count, and nested state and request objects.
 * The constructor sets nothing, so every string and nested reference starts null.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Benef
    {
        public ExamePreAgendWApi_Benef()
        {

        }

        public int QtdClientes { get; set; }
        public string NrCarteirinha { get; set; }
        public string NmCliente { get; set; }
        public string DtNascimento { get; set; }
        public string NrCpf { get; set; }

        public string TxLogradouro { get; set; }
        public string TxBairro { get; set; }
        public string NrCep { get; set; }

        public string NrTelefone { get; set; }
        public string NrCelular { get; set; }
        public string TxEmail { get; set; }
        public long CdDados { get; set; }
        public string TxRecebeMsgEletronica { get; set; }
        public string TxRecebeMsgSms { get; set; }

        public ExamePreAgendWApi_Estado Estado { get; set; }
        public ExamePreAgendWApi_Solicitacao Solicitacao { get; set; }
    }
}
