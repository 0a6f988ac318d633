/*
 * Holds the seven text fields of a recommend-a-friend message: the sender's and recipient's names
 * and emails, a comment, and the doctor's name and address. EnviarIndicacao serialises these
 * fields to JSON by property name.
 */
using System;

namespace NorraVan.Service
{
    class GuiaMedicoWApi_Indicacao
    {
        public GuiaMedicoWApi_Indicacao() { }

        public String NomeRemetente{ get; set; }
        public String EmailRemetente{ get; set; }
        public String NomeDestinatario{ get; set; }
        public String EmailDestinatario{ get; set; }
        public String Comentario{ get; set; }
        public String NomeMedico{ get; set; }
        public String EnderecoMedico { get; set; }

    }
}
