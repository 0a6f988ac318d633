using System;

namespace NorraVan.Model
{
    /// <summary>
    /// Member (beneficiário) found by the card lookups. QtdCarteirinha is the authentication
    /// result: below 0 the lookup failed or the member is cancelled, 0 the card was not
    /// authenticated, above 0 the number of valid cards.
    /// </summary>
    public class Beneficiario
    {
        public int QtdCarteirinha { get; set; }
        public String NmBeneficiario { get; set; }
        public DateTime DtValCarteirinha { get; set; }
        public String NrTelefone { get; set; }
        public String NrCelular { get; set; }
        public String CdEmail { get; set; }

        public String consistirGuiaMedico() { return consistirCarteirinha(); }

        public String consistirPreAgendamento() { return consistirCarteirinha(); }

        public String consistirFarmacia() { return consistirCarteirinha(); }

        private String consistirCarteirinha()
        {
            if (QtdCarteirinha < 0) return Geral.MENS_AUTENT_NAO_REALIZADA;
            if (QtdCarteirinha == 0) return "Este cartão não foi autenticado!";
            return null;
        }

        /// <summary>
        /// Contact data typed for the pre-scheduling: the name, a phone or a cell phone, and a
        /// valid e-mail. Returns null when all is right, otherwise the message to show.
        /// </summary>
        public static String consistirDados(String nome, String telefone, String celular, String email)
        {
            if (String.IsNullOrWhiteSpace(nome)) return Geral.MENS_FALTA_NOME;
            if (nome.Trim().Length < 2) return Geral.MENS_NOME_MINIMO(2);
            if (String.IsNullOrWhiteSpace(telefone) && String.IsNullOrWhiteSpace(celular)) return "Informe seu telefone ou celular!";
            if (String.IsNullOrWhiteSpace(email)) return Geral.MENS_FALTA_EMAIL;
            if (!Geral.ValidarEmail(email)) return Geral.MENS_EMAIL_INVALIDO;
            return null;
        }
    }
}
