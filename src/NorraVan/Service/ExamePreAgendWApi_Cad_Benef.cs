/*
 * Carries the beneficiary fields for a pre-scheduling registration. The constructor sets every
 * string to an empty string and builds the nested state, city and request objects, so a new
 * instance has no null string or nested reference. CdDados and the request code start at zero.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_Benef
    {
        public ExamePreAgendWApi_Cad_Benef()
        {
            NmCliente = "";
            DtNascimento = "";
            NrCpf = "";
            TxLogradouro = "";
            TxBairro = "";
            NrCep = "";
            NrTelefone = "";
            NrCelular = "";
            TxEmail = "";
            TxRecebeMsgEletronica = "";
            TxRecebeMsgSms = "";
            TxHorarioRetorno = "";
            Estado = new ExamePreAgendWApi_Cad_Estado();
            Estado.CdEstado = "";
            // This works only because the ExamePreAgendWApi_Cad_Estado constructor has already
            // created Cidade; without it this assignment would throw a NullReferenceException.
            Estado.Cidade.CdCidade = "";
            Solicitacao = new ExamePreAgendWApi_Cad_SolicBenef();
        }

        public long CdDados { get; set; }
        public ExamePreAgendWApi_Cad_SolicBenef Solicitacao { get; set; }

        public ExamePreAgendWApi_Cad_Estado Estado { get; set; }

        public string NmCliente { get; set; }
        public string DtNascimento { get; set; }
        public string NrCpf { get; set; }

        public string TxLogradouro { get; set; }
        public string TxBairro { get; set; }
        public string NrCep { get; set; }

        public string NrTelefone { get; set; }
        public string NrCelular { get; set; }
        public string TxEmail { get; set; }
        public string TxRecebeMsgEletronica { get; set; }
        public string TxRecebeMsgSms { get; set; }
        public string TxHorarioRetorno { get; set; }
    }
}
