/*
 * Models an exam pre-scheduling request as a SQLite row keyed by an auto-incremented ID, holding
 * exam code and name, period, a flexible-hours flag, two doctor choices and notes. The constructor
 * blanks the optional text fields, while Codigo and Nome stay null until set. Selection state is
 * kept outside the mapped properties and is reached through a setter and getter pair. A static
 * filter keeps only active entries, and instance builders supply picker options and sample exams.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace NorraVan.Model
{
    public class ExamePreAgend
    {
        public ExamePreAgend()
        {
            this.CodMedico1 = "";
            this.NomeMedico1 = "";
            this.CodMedico2 = "";
            this.NomeMedico2 = "";
            this.Periodo = "";
            this.HorarioFlexivel = false;
            this.Observacoes = "";
        }

        /// <summary>
        /// Nine of these constants spell the name of a property declared below, so keep each one in
        /// step when its property is renamed.
        /// </summary>
        public const string prop_Nome = "Nome";
        public const string prop_Codigo = "Codigo";
        public const string prop_Periodo = "Periodo";
        public const string prop_HorarioFlexivel = "HorarioFlexivel";
        public const string prop_CodMedico1 = "CodMedico1";
        public const string prop_CodMedico2 = "CodMedico2";
        public const string prop_NomeMedico1 = "NomeMedico1";
        public const string prop_NomeMedico2 = "NomeMedico2";
        public const string prop_Observacoes = "Observacoes";
        public const string prop_Arquivo = "Arquivo";
        public const string prop_CaminhoArquivo = "ArquivoCaminho";
        public const string prop_VersaoSimp = "VersaoSimp";

        /// <summary>
        /// Text values for two search modes, starts-with and contains.
        /// </summary>
        public const string PESQUISA_INICIA_COM = "inicia";
        public const string PESQUISA_CONTEM = "contem";

        /// <summary>
        /// SQLite-net attributes: the database assigns ID on insert, so a new object's ID stays 0
        /// until it is saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Periodo { get; set; }
        public Boolean HorarioFlexivel { get; set; }
        public String CodMedico1 { get; set; }
        public String CodMedico2 { get; set; }
        public String NomeMedico1 { get; set; }
        public String NomeMedico2 { get; set; }
        public String Observacoes { get; set; }

        public Boolean Ativo { get; set; }

        /// <summary>
        /// A plain field, not a property, so it is not among the columns SQLite-net maps, and it is
        /// false on every object read back.
        /// </summary>
        private Boolean Selecionado;

        public void setSelecionado(Boolean selec)
        {
            Selecionado = selec;
        }

        public Boolean isSelecionado()
        {
            return Selecionado;
        }

        /// <summary>
        /// Booleans print as True or False, and a null Codigo or Nome joins as empty text, because
        /// string concatenation treats null as empty.
        /// </summary>
        public String toStringLine()
        {
            return "Código: " + this.Codigo + " - Nome: " + this.Nome + " - Período: " + this.Periodo +
                " - Felixivel: " + this.HorarioFlexivel.ToString() + " - Médico 1: " + this.NomeMedico1 + " - Médico 2: " + this.NomeMedico2 +
                " - Observações: " + this.Observacoes + " - Ativo: " + this.Ativo.ToString();
        }

        /// <summary>
        /// Builds a new list of only the entries whose Ativo is true, keeping their order and
        /// leaving the input unchanged; an empty input gives an empty result.
        /// </summary>
        public static List<ExamePreAgend> getListaAtiva(List<ExamePreAgend> lista)
        {
            List<ExamePreAgend> ret = new List<ExamePreAgend>();

            foreach (ExamePreAgend i in lista)
            {
                if (i.Ativo)
                {
                    ret.Add(i);
                }
            }

            return ret;
        }

        public List<String> getListaMedicosTeste()
        {
            List<String> lista = new List<String>();

            // The leading empty string gives the picker a blank first choice at index 0, before
            // any doctor is chosen.
            lista.Add("");
            lista.Add("Ana Pereira");
            lista.Add("Carlos Souza");
            lista.Add("Bruno Lima");
            lista.Add("Paula Ramos");
            lista.Add("Rita Nunes");
            lista.Add("Tiago Moreira");

            return lista;
        }

        public List<String> getListaPeriodos()
        {
            List<String> lista = new List<String>();

            // As in the doctor list, index 0 is a blank entry, followed by the three periods.
            lista.Add("");
            lista.Add("Manhã");
            lista.Add("Tarde");
            lista.Add("Noite");

            return lista;
        }

        public List<ExamePreAgend> getListaExamesTeste()
        {
            List<ExamePreAgend> lista = new List<ExamePreAgend>();

            // Builds five sample exams coded "100" to "104". Each starts with the shared defaults
            // set before the index checks, and indexes 1 and 3 then override period, flexibility
            // and both doctors. Ativo is never set, so getListaAtiva on this list returns an empty
            // list.
            for (int i = 0; i < 5; i++)
            {
                ExamePreAgend exam = new ExamePreAgend();
                
               
                exam.Codigo = (100 + i).ToString();
                exam.Periodo = "Manhã";
                exam.HorarioFlexivel = true;
                exam.NomeMedico1 = "Carlos Souza";
                exam.NomeMedico2 = "Rita Nunes";

                if (i == 0)
                {
                    exam.Nome = "Angio Rm (Mid Arterial)";
                    exam.Observacoes = "Não posso ficar muito tempo sem alimentação por problema de diabetes";
                }

                if (i == 1)
                {
                    exam.Nome = "Angio Rm (Mie Arterial)";
                    exam.Periodo = "Noite";
                    exam.HorarioFlexivel = false;
                    exam.NomeMedico1 = "Tiago Moreira";
                    exam.NomeMedico2 = "Bruno Lima";
                }

                if (i == 2)
                {
                    exam.Nome = "Angio Rm De Aorta Toracica";
                }

                if (i == 3)
                {
                    exam.Nome = "Angio Rm (Mse Arterial)";
                    exam.Periodo = "Tarde";
                    exam.HorarioFlexivel = false;
                    exam.NomeMedico1 = "Paula Ramos";
                    exam.NomeMedico2 = "Ana Pereira";
                }

                if (i == 4)
                {
                    exam.Nome = "Angio Rm Aorta Abdominal";
                }

                lista.Add(exam);
            }

            return lista;
        }
    }
}
