/*
 * Represents one provider row of the Parceiro table, adds read-only display texts built from its
 * columns, and merges consecutive rows of the same provider into one entry. Reorganizar walks a
 * list in order and keeps the first row of each CRM and Logradouro run as the current entry. It
 * folds later rows of the run into that entry through setEspecialidade, setServico, setAreaAtuacao
 * and setRCE, and copies across their "S" flags. TpPrestadorDesc turns the TpPrestador code into
 * one of the TIPO_PREST texts. NomeCRM, cabEspecialidade, setRCE and isEspecialidade compare that
 * text with TIPO_PREST_MEDICO to single out doctors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorraVan.Model
{
    public class Parceiro
    {

        /// <summary>
        /// Most of these strings equal the name of a property of this class, for example
        /// prop_Cidade and Cidade, or prop_Indic_N and Indic_N.
        /// </summary>
        public const string prop_ID = "ID";
        public const string prop_Prestador = "Prestador";
        public const string prop_Nome = "Nome";
        public const string prop_Cidade = "Cidade";
        public const string prop_Bairro = "Bairro";
        public const string prop_AOURGENCIA_EMERGENCIA = "AOURGENCIA_EMERGENCIA";
        public const string prop_Especialidade = "Especialidade";
        public const string prop_Servico = "Servico";
        public const string prop_Area_De_Atuacao = "Area_De_Atuacao";
        public const string prop_TpPrestador = "TpPrestador";
        public const string prop_Qualifiacao = "Qualificacao";
        public const string prop_PARTICIP_NOTIVISA = "PARTICIP_NOTIVISA";
        public const string prop_PREST_ACRED = "PREST_ACRED";
        public const string prop_INST_ACRED = "INST_ACRED";
        public const string prop_NIVEL_ACRED_50 = "NIVEL_ACRED_50";
        public const string prop_INDIC_POS_GRAD = "INDIC_POS_GRAD";
        public const string prop_INDIC_RESIDENCIA = "INDIC_RESIDENCIA";
        public const string prop_PARTICIP_QUALISS_ANS = "PARTICIP_QUALISS_ANS";
        public const string prop_POSSUI_CERTIFICACAO = "POSSUI_CERTIFICACAO";
        public const string prop_Acred_DICQ = "Acred_DICQ";
        public const string prop_Acred_CBA = "Acred_CBA";
        public const string prop_Acred_IQG = "Acred_IQG";
        public const string prop_Acred_ONA = "Acred_ONA";
        public const string prop_Acred_PALC = "Acred_PALC";
        public const string prop_Indic_E = "Indic_E";
        public const string prop_Indic_N = "Indic_N";
        public const string prop_Indic_P = "Indic_P";
        public const string prop_Indic_Q = "Indic_Q";
        public const string prop_Indic_R = "Indic_R";
        public const string prop_Remet_Indic = "RemetIndic";
        public const string prop_Nome_Indic = "NomeIndic";
        public const string prop_Ender_Indic = "EnderIndic";

        /// <summary>
        /// TpPrestadorDesc returns one of these texts or "", and getListaTpPrestador offers them as
        /// choices. TIPO_PREST_TUDO has no TpPrestador code and only heads that list.
        /// </summary>
        public const string TIPO_PREST_TUDO = "Todos";
        public const string TIPO_PREST_CLINICA = "Clínica";
        public const string TIPO_PREST_CENTRO_DIAG = "Centro de diagnóstico";
        public const string TIPO_PREST_LABORAT = "Laboratório";
        public const string TIPO_PREST_MEDICO = "Médico";
        public const string TIPO_PREST_HOSPITAL = "Hospital";

        /// <summary>
        /// getListaQualificacao returns these texts in the order declared here, with QUALIF_TUDO
        /// first.
        /// </summary>
        public const string QUALIF_TUDO = "Todas";
        public const string QUALIF_COM_EVE_ADV = "Comunicação de eventos adversos";
        public const string QUALIF_PAD_NAC_QUAL = "Padrão nacional de qualidade";
        public const string QUALIF_PAD_INT_QUAL = "Padrão internacional de qualidade";
        public const string QUALIF_PROF_ESPEC = "Profissional com especialidade";
        public const string QUALIF_PROF_RESID = "Profissional com residência";
        public const string QUALIF_QUAL_MONIT = "Qualidade monitorada";
        public const string QUALIF_TIT_ESPEC = "Título de especialista";

        // Colunas da Tabela
        [SQLite.PrimaryKey, SQLite.AutoIncrement] public int ID { get; set; }
        /// <summary>
        /// CreateTable adds an index for each column marked Indexed; Cidade, Bairro and
        /// Area_De_Atuacao are among the columns the Db classes filter on.
        /// </summary>
        [SQLite.Indexed] public string Prestador { get; set; }
        public string CRM { get; set; }
        [SQLite.Indexed] public string Nome { get; set; }
        public string Data_Admissao { get; set; }
        public string Codigo_Especialidade { get; set; }
        [SQLite.Indexed] public string Especialidade { get; set; }
        public string Codigo_Atuacao_Especialidade { get; set; }
        public string Codigo_Area_Atuacao { get; set; }
        [SQLite.Indexed] public string Area_De_Atuacao { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        [SQLite.Indexed] public string Bairro { get; set; }
        public string Codigo_Cidade { get; set; }
        [SQLite.Indexed] public string Cidade { get; set; }
        public string CEP { get; set; }
        public string Telefone { get; set; }
        public string FAX { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// A one-character code read by TpPrestadorDesc: 1, C, L, 0, 3 and 8 have texts, and
        /// anything else maps to an empty text.
        /// </summary>
        public string TpPrestador { get; set; }
        public string AoPublicaEmail { get; set; }
        public string AoSituacao { get; set; }
        public string NoFantasia { get; set; }
        public string NrCgc_Cpf { get; set; }
        public string TxSitioEletronico { get; set; }
        public string CRM_Responsavel_Tecnico { get; set; }
        public string Responsavel_Tecnico { get; set; }
        public string Obs { get; set; }
        public string Acreditado { get; set; }
        public string CdConselho_Prof { get; set; }
        public string AoPossuiCobertura { get; set; }
        /// <summary>
        /// AOURGENCIA_EMERGENCIA, INDIC_RESIDENCIA, INDIC_POS_GRAD, PARTICIP_NOTIVISA,
        /// PARTICIP_QUALISS_ANS, PREST_ACRED and POSSUI_CERTIFICACAO are read as "S" for yes. The
        /// Indic_ properties and Reorganizar test for that exact value, so "s" or "Sim" counts as
        /// no.
        /// </summary>
        public string AOURGENCIA_EMERGENCIA { get; set; }
        public string INDIC_RESIDENCIA { get; set; }
        public string INDIC_POS_GRAD { get; set; }
        public string PARTICIP_NOTIVISA { get; set; }
        public string PARTICIP_QUALISS_ANS { get; set; }
        public string PREST_ACRED { get; set; }
        /// <summary>
        /// Free text searched by the Acred_ properties; Reorganizar joins the values of a
        /// provider's rows with ", ".
        /// </summary>
        public string INST_ACRED { get; set; }
        public string NIVEL_ACRED_50 { get; set; }
        public string POSSUI_CERTIFICACAO { get; set; }
        /// <summary>
        /// setRCE appends this number to Especialidade as " (RQE: n)" for doctors.
        /// </summary>
        public string NR_ESP_RCE { get; set; }

        /// <summary>
        /// Starts as "" and changes only through setServico, which leaves Servico read-only from
        /// outside.
        /// </summary>
        private String _Servico = "";
        /// <summary>
        /// Adds a service to the comma-separated list. Null or "" is ignored, the first value is
        /// taken as is, and a later one is appended after ", " unless IndexOf already finds it.
        /// Because the test is a substring search, "Raio X" followed by "Ultrassom" gives "Raio X,
        /// Ultrassom", but a later "Raio" is skipped.
        /// </summary>
        public void setServico(string valor)
        {
            if (String.IsNullOrEmpty(valor))
            {
                return;
            }
            if (String.IsNullOrEmpty(this._Servico))
            {
                this._Servico = valor;
                return;
            }
            else if (this._Servico.IndexOf(valor) == -1)
            {
                this._Servico = string.Concat(this._Servico, ", ", valor);
            }
        }
        public String Servico
        {
            get { return this._Servico;  }
        }
        /// <summary>
        /// Same accumulation rule as setServico, applied to the Especialidade column.
        /// </summary>
        public void setEspecialidade(String valor)
        {
            if (String.IsNullOrEmpty(valor))
            {
                return;
            }
            if (String.IsNullOrEmpty(this.Especialidade))
            {
                this.Especialidade = valor;
                return;
            }
            else if (this.Especialidade.IndexOf(valor) == -1)
            {
                this.Especialidade = string.Concat(this.Especialidade, ", ", valor);
            }
        }
        /// <summary>
        /// Appends " (RQE: n)" to Especialidade only when NR_ESP_RCE has text and the type text is
        /// Médico, and only once. For example, "Cardiologia" with 1234 becomes "Cardiologia (RQE:
        /// 1234)", and a second call leaves it unchanged. Especialidade must not be null when that
        /// branch is reached, since IndexOf is called on it.
        /// </summary>
        public void setRCE(String TpPrestadorDesc, String NR_ESP_RCE)
        {
            if (!String.IsNullOrEmpty(NR_ESP_RCE))
            {
                if (TpPrestadorDesc.Equals(Parceiro.TIPO_PREST_MEDICO))
                {
                    string sNR_ESP_RCE = " (RQE: " + NR_ESP_RCE + ")";
                    if (this.Especialidade.IndexOf(sNR_ESP_RCE) == -1)
                    {
                        this.Especialidade += sNR_ESP_RCE;
                    }
                }
            }
        }
        /// <summary>
        /// Same accumulation rule as setServico, applied to Area_De_Atuacao.
        /// </summary>
        public void setAreaAtuacao(String valor)
        {
            if (String.IsNullOrEmpty(valor))
            {
                return;
            }
            if (String.IsNullOrEmpty(this.Area_De_Atuacao))
            {
                this.Area_De_Atuacao = valor;
                return;
            }
            else if (this.Area_De_Atuacao.IndexOf(valor) == -1)
            {
                this.Area_De_Atuacao = string.Concat(this.Area_De_Atuacao, ", ", valor);
            }
        }
        /// <summary>
        /// Null parts become empty text, so a missing CEP still leaves both separators, as in
        /// "Centro -  - Cidade".
        /// </summary>
        public String BairroCepCidade
        {
            get { return this.Bairro + " - " + this.CEP + " - " + this.Cidade;  }
        }
        public String CepCidade
        {
            get { return this.CEP + " - " + this.Cidade; }
        }
        /// <summary>
        /// Joins Especialidade and the services with ", " when both have text; otherwise returns
        /// whichever one has text, or "" when neither does.
        /// </summary>
        public String EspecialidadeServico
        {
            get {
                string eServ = "";
                if (!String.IsNullOrEmpty(this.Especialidade) && !String.IsNullOrEmpty(this._Servico))
                {
                    eServ = this.Especialidade + ", " + this._Servico;
                }
                else if (!String.IsNullOrEmpty(this.Especialidade))
                {
                    eServ = this.Especialidade;
                }
                else if (!String.IsNullOrEmpty(this._Servico))
                {
                    eServ = this._Servico;
                }
                return eServ;
            }
        }
        /// <summary>
        /// Only a non-empty value without "/" is reformatted: it is trimmed, parsed as an unsigned
        /// number and laid out as 00.000.000/0000-00. So "12345678000195" becomes
        /// "12.345.678/0001-95", and "191" becomes "00.000.000/0001-91". Text that does not parse,
        /// such as a value with dots or letters, falls back to the stored value; null, "" and
        /// values containing "/" come back unchanged.
        /// </summary>
        public String CNPJfmt
        {
            get {
                string sCNPJ = this.NrCgc_Cpf;
                if (!String.IsNullOrEmpty(this.NrCgc_Cpf) && this.NrCgc_Cpf.IndexOf("/") == -1)
                {
                    try
                    {
                        sCNPJ = Convert.ToUInt64(this.NrCgc_Cpf.Trim()).ToString(@"00\.000\.000\/0000\-00");
                    }
                    catch
                    {
                        sCNPJ = this.NrCgc_Cpf;
                    };
                    return sCNPJ;
                }
                return sCNPJ;
            }
        }
        /// <summary>
        /// Doctors get " (CRM n)" after the name; a null TpPrestador or any other type returns Nome
        /// alone.
        /// </summary>
        public String NomeCRM
        {
            get {
                if (this.TpPrestador != null)
                {
                    if (this.TpPrestadorDesc.Equals(Parceiro.TIPO_PREST_MEDICO))
                    {
                        return this.Nome + " (CRM " + this.CRM + ")";
                    }
                }
                return this.Nome;
            }
        }
        /// <summary>
        /// Never returns null: a null or unknown code gives "", so callers can call Equals on the
        /// result directly. Codes 3 and 8 both map to Hospital.
        /// </summary>
        public String TpPrestadorDesc
        {
            get {
                String tpPrestador = "";
                if (this.TpPrestador != null)
                {
                    if (TpPrestador.Equals("1"))
                    {
                        tpPrestador = Parceiro.TIPO_PREST_CLINICA;
                    }
                    else if (TpPrestador.Equals("C"))
                    {
                        tpPrestador = Parceiro.TIPO_PREST_CENTRO_DIAG;
                    }
                    else if (TpPrestador.Equals("L"))
                    {
                        tpPrestador = Parceiro.TIPO_PREST_LABORAT;
                    }
                    else if (TpPrestador.Equals("0"))
                    {
                        tpPrestador = Parceiro.TIPO_PREST_MEDICO;
                    }
                    else if (TpPrestador.Equals("3"))
                    {
                        tpPrestador = Parceiro.TIPO_PREST_HOSPITAL;
                    }
                    else if (TpPrestador.Equals("8"))
                    {
                        tpPrestador = Parceiro.TIPO_PREST_HOSPITAL;
                    }
                }
                return tpPrestador;
            }
        }
        /// <summary>
        /// The CRM suffix is added only when CRM_Responsavel_Tecnico has text; otherwise the bare
        /// name is returned, which may be null.
        /// </summary>
        public String Resposavel_TecnicoCRM
        {
            get
            {
                if (!String.IsNullOrEmpty(this.CRM_Responsavel_Tecnico))
                {
                    return this.Responsavel_Tecnico + " (CRM " + this.CRM_Responsavel_Tecnico + ")";
                }
                return this.Responsavel_Tecnico;
            }
        }
        public List<String> getListaTpPrestador()
        {
            List<String> lista = new List<String>();
            lista.Add(Parceiro.TIPO_PREST_TUDO);
            lista.Add(Parceiro.TIPO_PREST_CLINICA);
            lista.Add(Parceiro.TIPO_PREST_CENTRO_DIAG);
            lista.Add(Parceiro.TIPO_PREST_HOSPITAL);
            lista.Add(Parceiro.TIPO_PREST_LABORAT);
            lista.Add(Parceiro.TIPO_PREST_MEDICO);
            return lista;
        }
        public List<String> getListaQualificacao()
        {
            List<String> lista = new List<String>();
            lista.Add(Parceiro.QUALIF_TUDO);
            lista.Add(Parceiro.QUALIF_COM_EVE_ADV);
            lista.Add(Parceiro.QUALIF_PAD_NAC_QUAL);
            lista.Add(Parceiro.QUALIF_PAD_INT_QUAL);
            lista.Add(Parceiro.QUALIF_PROF_ESPEC);
            lista.Add(Parceiro.QUALIF_PROF_RESID);
            lista.Add(Parceiro.QUALIF_QUAL_MONIT);
            lista.Add(Parceiro.QUALIF_TIT_ESPEC);
            return lista;
        }
        /// <summary>
        /// Each Acred_ property is a substring test on INST_ACRED, so after Reorganizar joins "ONA,
        /// DICQ" both Acred_ONA and Acred_DICQ are true. A null INST_ACRED gives false.
        /// </summary>
        public Boolean Acred_CBA
        {
            get {
                if (this.INST_ACRED != null && this.INST_ACRED.IndexOf("CBA") > -1)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean Acred_DICQ
        {
            get
            {
                if (this.INST_ACRED != null && this.INST_ACRED.IndexOf("DICQ") > -1)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean Acred_IQG
        {
            get
            {
                if (this.INST_ACRED != null && this.INST_ACRED.IndexOf("IQG") > -1)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean Acred_ONA
        {
            get
            {
                if (this.INST_ACRED != null && this.INST_ACRED.IndexOf("ONA") > -1)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean Acred_PALC
        {
            get
            {
                if (this.INST_ACRED != null && this.INST_ACRED.IndexOf("PALC") > -1)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Each Indic_ property is true only for an exact "S" in its column: E reads
        /// POSSUI_CERTIFICACAO, N reads PARTICIP_NOTIVISA, P reads INDIC_POS_GRAD, Q reads
        /// PARTICIP_QUALISS_ANS and R reads INDIC_RESIDENCIA. Null gives false.
        /// </summary>
        public Boolean Indic_E
        {
            get
            {
                if (this.POSSUI_CERTIFICACAO != null && this.POSSUI_CERTIFICACAO.Equals("S"))
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean Indic_N
        {
            get
            {
                if (this.PARTICIP_NOTIVISA != null && this.PARTICIP_NOTIVISA.Equals("S"))
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean Indic_P
        {
            get
            {
                if (this.INDIC_POS_GRAD != null && this.INDIC_POS_GRAD.Equals("S"))
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean Indic_Q
        {
            get
            {
                if (this.PARTICIP_QUALISS_ANS != null && this.PARTICIP_QUALISS_ANS.Equals("S"))
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean Indic_R
        {
            get
            {
                if (this.INDIC_RESIDENCIA != null && this.INDIC_RESIDENCIA.Equals("S"))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Label text for the specialty/service block: doctors list specialties, and every other or
        /// unknown type lists services.
        /// </summary>
        public String cabEspecialidade
        {
            get
            {
                if (this.TpPrestador != null)
                {
                    if (this.TpPrestadorDesc.Equals(Parceiro.TIPO_PREST_MEDICO))
                    {
                        return "Especialidade(s)";
                    }
                }
                return "Serviço(s)";
            }
        }

        /// <summary>
        /// Merges rows that describe the same provider, meaning consecutive rows with equal CRM and
        /// Logradouro. The input must already keep each provider's rows together, because a
        /// provider split by another row yields two entries. The input objects themselves are
        /// modified and returned, and the first row of each run becomes its entry. For a doctor run
        /// A (Cardiologia) and B (Pediatria), both with valid codes, followed by C at another
        /// address, the result is A with "Cardiologia, Pediatria", then C. CRM and Logradouro must
        /// not be null.
        /// </summary>
        public static List<Parceiro> Reorganizar(List<Parceiro> listaOri)
        {
            List<Parceiro> listaRes = new List<Parceiro>();
            // Placeholder only; the first row replaces it before it is read.
            Parceiro pAtual = new Parceiro();
            Boolean vPrimeiraVez = true;
            Boolean vNovaChave = true;

            foreach (Parceiro p in listaOri)
            {
                // 1a. vez
                if (vPrimeiraVez)
                {
                    pAtual = p;
                    // Não considere próxima palavra como Especialidade se o Código da Esp. no retorno do contratado não for válido.
                    if (!String.IsNullOrEmpty(p.Especialidade))
                    {
                        // For doctors, a specialty whose code fails isEspecialidade moves into the
                        // services list and Especialidade is cleared, so no RQE suffix is attached
                        // to it.
                        if (isEspecialidade(pAtual.TpPrestadorDesc, p.Codigo_Especialidade))
                        {
                            pAtual.setRCE(p.TpPrestadorDesc, p.NR_ESP_RCE);
                        }
                        else
                        {
                            pAtual.setServico(p.Especialidade);
                            pAtual.Especialidade = "";
                        }
                    }
                    vPrimeiraVez = false;
                }

                // On the first row pAtual is p itself, so this test is false and no entry is
                // emitted yet.
                if (!pAtual.CRM.Equals(p.CRM) || !pAtual.Logradouro.Equals(p.Logradouro))
                {
                    // The finished entry is stored, and the new row gets the same specialty check
                    // as the first row.
                    listaRes.Add(pAtual);
                    pAtual = p;
                    // Não considere próxima palavra como Especialidade se o Código da Esp. no retorno do contratado não for válido.
                    if (!String.IsNullOrEmpty(p.Especialidade))
                    {
                        if (isEspecialidade(pAtual.TpPrestadorDesc, p.Codigo_Especialidade))
                        {
                            pAtual.setRCE(p.TpPrestadorDesc, p.NR_ESP_RCE);
                        }
                        else
                        {
                            pAtual.setServico(p.Especialidade);
                            pAtual.Especialidade = "";
                        }
                    }
                    // Stops the merge below from running on the row that has just become pAtual,
                    // which would fold that row into itself; vNovaChave also starts true for the
                    // same reason on the very first row.
                    vNovaChave = true;
                }

                // Later rows of a run are folded in here, and their flag columns must not be null.
                // A flag is only ever overwritten with "S", so the entry ends with "S" if any row
                // of the run has it, and otherwise keeps the first row's value.
                if (!vNovaChave)
                {
                    // Preenche com valores presentes
                    if (p.PREST_ACRED.Equals("S"))
                    {
                        pAtual.PREST_ACRED = p.PREST_ACRED;
                        // NIVEL_ACRED_50 follows the last accredited row of the run.
                        pAtual.NIVEL_ACRED_50 = p.NIVEL_ACRED_50;
                        // Institutions accumulate, e.g. "ONA" then "DICQ" gives "ONA, DICQ"; one
                        // already listed is not repeated.
                        if (String.IsNullOrEmpty(pAtual.INST_ACRED))
                            pAtual.INST_ACRED = p.INST_ACRED;
                        else if (!String.IsNullOrEmpty(p.INST_ACRED) && pAtual.INST_ACRED.IndexOf(p.INST_ACRED) < 0)
                            pAtual.INST_ACRED = pAtual.INST_ACRED + ", " + p.INST_ACRED;
                    }
                    if (p.PARTICIP_NOTIVISA.Equals("S"))
                    {
                        pAtual.PARTICIP_NOTIVISA = p.PARTICIP_NOTIVISA;
                    }
                    if (p.INDIC_POS_GRAD.Equals("S"))
                    {
                        pAtual.INDIC_POS_GRAD = p.INDIC_POS_GRAD;
                    }
                    if (p.INDIC_RESIDENCIA.Equals("S"))
                    {
                        pAtual.INDIC_RESIDENCIA = p.INDIC_RESIDENCIA;
                    }
                    if (p.PARTICIP_QUALISS_ANS.Equals("S"))
                    {
                        pAtual.PARTICIP_QUALISS_ANS = p.PARTICIP_QUALISS_ANS;
                    }
                    if (p.POSSUI_CERTIFICACAO.Equals("S"))
                    {
                        pAtual.POSSUI_CERTIFICACAO = p.POSSUI_CERTIFICACAO;
                    }
                    if (p.AOURGENCIA_EMERGENCIA.Equals("S"))
                    {
                        pAtual.AOURGENCIA_EMERGENCIA = p.AOURGENCIA_EMERGENCIA;
                    }
                    // Specialty text goes to Especialidade with its RQE suffix when the code is
                    // valid, and otherwise to the services list, as for the first row.
                    if (!String.IsNullOrEmpty(p.Especialidade))
                    {
                        if (isEspecialidade(pAtual.TpPrestadorDesc, p.Codigo_Especialidade))
                        {
                            pAtual.setEspecialidade(p.Especialidade);
                            pAtual.setRCE(p.TpPrestadorDesc, p.NR_ESP_RCE);
                        }
                        else
                        {
                            pAtual.setServico(p.Especialidade);
                        }
                    }
                    // Areas accumulate under the same substring rule, so "Clínica" then
                    // "Pediatria" gives "Clínica, Pediatria".
                    pAtual.setAreaAtuacao(p.Area_De_Atuacao);
                }
                // From here on the current run is open for merging.
                vNovaChave = false;
            }

            // Última vez (an empty list gives an empty result)
            if (!vPrimeiraVez) listaRes.Add(pAtual);

            return listaRes;
        }
        /// <summary>
        /// Non-doctors always pass. For doctors the code must have text and be exactly four
        /// characters after trimming, so " 0123 " passes and "12" fails.
        /// </summary>
        private static Boolean isEspecialidade(String TpPrestadorDesc, String Codigo_Especialidade)
        {
            if (TpPrestadorDesc.Equals(Parceiro.TIPO_PREST_MEDICO))
            {
                // Verifica se a descrição da especialidade retornada no contratada possui um código válido
                if (!String.IsNullOrEmpty(Codigo_Especialidade) && Codigo_Especialidade.Trim().Length == 4)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dumps every column on four lines; null fields print as empty text.
        /// </summary>
        public String toStringLine()
        {
            String t = "";

            t = t + "** ID: " + ID + " - Prestador: " + Prestador + " - CRM: " + CRM + " - Nome: " + Nome + " - Data Adm.: " + Data_Admissao + " - Cod.Espec.: " + Codigo_Especialidade + " - Espec.: " + this.Especialidade +
                    " - Cod.Atu.Esp.: " + Codigo_Atuacao_Especialidade + " - Cod.Atu.: " + Codigo_Area_Atuacao + " - Area Atu.: " + Area_De_Atuacao; 
            t = t + "\n - Lograd.: " + Logradouro + " - Compl.: " + Complemento +
                    " - Bairro: " + this.Bairro + " - Cod.Cidade: " + Codigo_Cidade + " - Cidade: " + this.Cidade + " - CEP: " + CEP +
                    " - Telef.: " + Telefone + " - FAX: " + FAX;
            t = t + "\n - Email: " + Email + " - Tipo Prest.: " + TpPrestador + " - Ao Publ Email: " + AoPublicaEmail +
                    " - Ao Sit.: " + AoSituacao + " - Nome Fant.: " + NoFantasia + " - CNPJ/CPF: " + NrCgc_Cpf + " - Site: " + TxSitioEletronico;
            t = t + "\n - CRM RT: " + CRM_Responsavel_Tecnico + " - Resp.Tec.: " + Responsavel_Tecnico + " - Obs: " + Obs + 
                    " - Acred.: " + Acreditado + " - Cd Cons. Prof: " + CdConselho_Prof + " - Ao Possui Cob.: " + AoPossuiCobertura + 
                    " - Ao Urg.Emerg: " + AOURGENCIA_EMERGENCIA + " - Ind.Res.: " + INDIC_RESIDENCIA + " - Ind.Pos.Grad: " + INDIC_POS_GRAD + " - Part. Notvisa: " + PARTICIP_NOTIVISA + 
                    " - Part. Qual ANS: " + PARTICIP_QUALISS_ANS + " - Prest. Acred: " + PREST_ACRED + " - Inst. Acred: " + INST_ACRED + " - Nivel Acred: " + NIVEL_ACRED_50 + 
                    " - Possui Cert.: " + POSSUI_CERTIFICACAO + " - NR Esp Rce: " + NR_ESP_RCE;
            return t;
        }
    }
}
