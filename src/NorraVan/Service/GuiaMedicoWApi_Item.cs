/*
 * Holds one provider entry of the medical guide reply, whose property names are what
 * Newtonsoft.Json matches against the reply's keys, and converts it into the app's Parceiro model.
 * toParceiro passes each text field through val, which turns null into an empty string, so every
 * text field it sets is non-null. Nome and NoFantasia are swapped for providers whose type
 * description is not "Médico", and the coverage field is always left empty.
 */
using System;
using NorraVan.Model;

namespace NorraVan.Service
{
    class GuiaMedicoWApi_Item
    {
        public GuiaMedicoWApi_Item() { }

        public String prestador{ get; set; }
        public String crm{ get; set; }
        public String nome{ get; set; }
        public String noFantasia { get; set; }
        public String dtAdmissao { get; set; }
        public String codEspecialidade { get; set; }
        public String especialidade { get; set; }
        public String codAtuacaoEspecialidade { get; set; }
        public String codAreaAtuacao { get; set; }
        public String areaAtuacao { get; set; }
        public String logradouro { get; set; }
        public String complemento { get; set; }
        public String bairro { get; set; }
        public String cidade { get; set; }
        public String cep { get; set; }
        public String telefone { get; set; }
        public String fax { get; set; }
        public String email { get; set; }
        public String tipoPrestador { get; set; }
        public String observacao { get; set; }
        public String aoUrgenciaEmergencia { get; set; }
        public String aoPublicaEmail { get; set; }
        public String aoSituacao { get; set; }
        public String residencia { get; set; }
        public String profissional { get; set; }
        public String eventos { get; set; }
        public String qualidade { get; set; }
        public String acreditado { get; set; }
        public String instituicao { get; set; }
        public String nivelAcred { get; set; }
        public String aoEspecialista { get; set; }
        public String nrEspRce { get; set; }
        public String crmRespTecnico { get; set; }
        public String respTecnico { get; set; }
        public String cdConselhoProf { get; set; }
        public String nrcgcCpf { get; set; }
        public String site { get; set; }
        public String acreditacao { get; set; }
        public String codCidade { get; set; }
        public int totalPrestadores { get; set; }

        /// <summary>
        /// Builds a new Parceiro on each call. Several fields change names on the way: profissional
        /// feeds INDIC_POS_GRAD, residencia feeds INDIC_RESIDENCIA, eventos feeds
        /// PARTICIP_NOTIVISA, qualidade feeds PARTICIP_QUALISS_ANS and aoEspecialista feeds
        /// POSSUI_CERTIFICACAO, so matching by name alone misses them.
        /// </summary>
        public Parceiro toParceiro()
        {
            Parceiro _parceiro = new Parceiro();
            _parceiro.AOURGENCIA_EMERGENCIA = val(this.aoUrgenciaEmergencia);
            _parceiro.Acreditado = val(this.acreditado);
            // The item has no coverage field, so this is always set to an empty string rather than
            // read from the reply.
            _parceiro.AoPossuiCobertura = "" ;
            _parceiro.AoPublicaEmail = val(this.aoPublicaEmail);
            _parceiro.AoSituacao = val(this.aoSituacao);
            _parceiro.Area_De_Atuacao = val(this.areaAtuacao);
            _parceiro.Bairro = val(this.bairro);
            _parceiro.CEP = val(this.cep);
            _parceiro.CRM = val(this.crm);
            _parceiro.CRM_Responsavel_Tecnico = val(this.crmRespTecnico);
            _parceiro.CdConselho_Prof = val(this.cdConselhoProf);
            _parceiro.Cidade = val(this.cidade);
            _parceiro.Codigo_Area_Atuacao = val(this.codAreaAtuacao);
            _parceiro.Codigo_Atuacao_Especialidade = val(this.codAtuacaoEspecialidade);
            _parceiro.Codigo_Cidade = val(this.codCidade);
            _parceiro.Codigo_Especialidade = val(this.codEspecialidade);
            _parceiro.Complemento = val(this.complemento);
            _parceiro.Data_Admissao = val(this.dtAdmissao);
            _parceiro.Email = val(this.email);
            _parceiro.Especialidade = val(this.especialidade);
            _parceiro.FAX = val(this.fax);
            // ID is fixed at zero for every converted provider, so it cannot tell guide entries
            // apart.
            _parceiro.ID = 0;
            _parceiro.INDIC_POS_GRAD = val(this.profissional);
            _parceiro.INDIC_RESIDENCIA = val(this.residencia);
            _parceiro.INST_ACRED = val(this.instituicao);
            _parceiro.Logradouro = val(this.logradouro);
            _parceiro.NIVEL_ACRED_50 = val(this.nivelAcred);
            _parceiro.NR_ESP_RCE = val(this.nrEspRce);
            // TpPrestador is assigned before the check below, which tests it.
            _parceiro.TpPrestador = val(this.tipoPrestador);
            _parceiro.NoFantasia = val(this.noFantasia);
            _parceiro.Nome = val(this.nome);
            // Since val never returns null, the null test always passes and the swap depends only
            // on TpPrestadorDesc. For any provider whose description is not "Médico", Nome
            // receives noFantasia and NoFantasia receives nome, overwriting the two assignments
            // above; for a doctor, the names stay as sent.
            if (_parceiro.TpPrestador != null && !_parceiro.TpPrestadorDesc.Equals("Médico"))
            {
                _parceiro.NoFantasia = val(this.nome);
                _parceiro.Nome = val(this.noFantasia);
            }
            _parceiro.NrCgc_Cpf = val(this.nrcgcCpf);
            _parceiro.Obs = val(this.observacao);
            _parceiro.PARTICIP_NOTIVISA = val(this.eventos);
            _parceiro.PARTICIP_QUALISS_ANS = val(this.qualidade);
            _parceiro.POSSUI_CERTIFICACAO = val(this.aoEspecialista);
            _parceiro.PREST_ACRED = val(this.acreditacao);
            _parceiro.Prestador = val(this.prestador);
            _parceiro.Responsavel_Tecnico = val(this.respTecnico);
            _parceiro.Telefone = val(this.telefone);
            _parceiro.TxSitioEletronico = val(this.site);
            return _parceiro;
        }

        /// <summary>
        /// Maps null to an empty string and returns any other value unchanged, including empty or
        /// whitespace strings.
        /// </summary>
        private String val(String valor)
        {
            if (valor == null)
                return "";
            else
                return valor;
        }
    }
}
