/*
 * Holds a pharmacy item with cash and agreement prices, a one-line formatter and a builder of five
 * sample items.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace NorraVan.Model
{
    public class Farmacia
    {
        public const string prop_NomeItem = "NomeItem";

        /// <summary>
        /// Unlike most models here, ID carries no SQLite-net key attribute.
        /// </summary>
        public int ID { get; set; }

        public string NomeItem { get; set; }
        public string PrincipioAtivo { get; set; }
        public double PrecoAVista { get; set; }
        public double PrecoConvenio { get; set; }
        public string observacoes { get; set; }


        public string toStringLine()
        {
            // Prices use the "#,#0.00" pattern under the current culture, so 1234.5 prints as
            // 1,234.50 with a dot-decimal culture and 1.234,50 with a comma-decimal one.
            String ret = "Nome Item: " + this.NomeItem + "Preço à Vista: " + this.PrecoAVista.ToString("#,#0.00") + "Preço Convênio: " + this.PrecoConvenio.ToString("#,#0.00");
            return ret;
        }

        public List<Farmacia> getListaTestes()
        {
            List<Farmacia> lista = new List<Farmacia>();

            // The cash price grows by 10.07 per index: i = 2 gives 50 + 20 + 0.14 = 70.14, and the
            // agreement price is always 10 higher, 80.14. Only index 2 sets observacoes; the
            // others leave it null.
            for (int i = 0; i < 5; i++)
            {
                Farmacia item = new Farmacia();

                item.PrecoAVista = 50 + (i * 10) + (i * 0.07);
                item.PrecoConvenio = item.PrecoAVista + 10;

                if (i == 0)
                {
                    item.NomeItem = "DIPIRONA SOD. 50 MG/ML 100 ML EMS";
                    item.PrincipioAtivo = "DIPIRONA SODICA " + i;
                }

                if (i == 1)
                {
                    item.NomeItem = "CONMEL C/ 4 CPR";
                    item.PrincipioAtivo = "DIPIRONA SODICA " + i;
                }

                if (i == 2)
                {
                    item.NomeItem = "DIPIRONA SOD. 50 MG/ML 100 ML MEDLEY";
                    item.PrincipioAtivo = "DIPIRONA SODICA " + i;
                    item.observacoes = "Confirmar Disponibilidade";
                }

                if (i == 3)
                {
                    item.NomeItem = "NOVALGINA 1G C/ 10 CPR";
                    item.PrincipioAtivo = "DIPIRONA SODICA " + i;
                }

                if (i == 4)
                {
                    item.NomeItem = "ANADOR GOTAS 500MG C/20ML";
                    item.PrincipioAtivo = "DIPIRONA SODICA " + i;
                }

                lista.Add(item);
            }

            return lista;
        }

    }
}
