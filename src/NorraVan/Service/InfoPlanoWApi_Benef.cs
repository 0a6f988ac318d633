/*
 * Holds the plan summary for one card holder, read by option 3 of InfoPlanoWApi, which keeps only
 * nrRegistroAns from it.
 */
using System;

namespace NorraVan.Service
{
    class InfoPlanoWApi_Benef
    {
        public InfoPlanoWApi_Benef() { }

        public String tpContratacao { get; set; }
        public String noContrato { get; set; }
        public String tpSegmentacao { get; set; }
        public String tpAbrangencia { get; set; }
        public String cdSigla { get; set; }
        public String nrRegistroAns { get; set; }
    }
}
