/*
 * Holds the six plan fields of one product, which InfoPlanoWApi copies one to one into InfoPlano
 * for both single and list results.
 */
using System;

namespace NorraVan.Service
{
    class InfoPlanoWApi_Item
    {
        public InfoPlanoWApi_Item() { }

        public String noContrato { get; set; }
        public String nrRegistroAns { get; set; }
        public String tpSegmentacao { get; set; }
        public String tpContratacao { get; set; }
        public String tpAbrangencia { get; set; }
        public String tpSituacao { get; set; }
    }
}
