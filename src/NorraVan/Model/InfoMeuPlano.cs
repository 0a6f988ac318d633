using System;

namespace NorraVan.Model
{
    /// <summary>
    /// The member's own plan: one InfoPlano kept in its own table.
    /// </summary>
    public class InfoMeuPlano : InfoPlano
    {
        public InfoMeuPlano getItem(InfoPlano item)
        {
            NrContrato = item.NrContrato;
            NrRegistro_ANS = item.NrRegistro_ANS;
            TpContratacao = item.TpContratacao;
            NoContrato = item.NoContrato;
            TpSegmentacao = item.TpSegmentacao;
            TpAbrangencia = item.TpAbrangencia;
            TpSituacao = item.TpSituacao;
            return this;
        }
    }
}
