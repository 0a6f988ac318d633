using System;

namespace NorraVan.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DaldarenJalteriaMobileWSSoap", Namespace="http://tempuri.org/")]
    public class DaldarenJalteriaMobileWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback GetAllPartnerOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllPartnerMobileOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllPartnerMobileJsonOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllPartnerMobileJsonWPOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllCityOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllNeighborhoodOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllExpertiseOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllExpertiseFieldsOperationCompleted;
        private System.Threading.SendOrPostCallback GetDbVersionOperationCompleted;
        private System.Threading.SendOrPostCallback GetDbVersionMobileOperationCompleted;
        private System.Threading.SendOrPostCallback GetHealthPlanInformationOperationCompleted;
        private System.Threading.SendOrPostCallback GetHealthPlanInformationMobileOperationCompleted;
        
        private NorraVan.Model.Parceiro[] TodosParceiros;
        
        public DaldarenJalteriaMobileWS() {
            this.Url = EnderecoServidor.Ajustar("http://guide.example/GuiaMedico/MobileWS.asmx");
        }
        
        public event GetAllPartnerCompletedEventHandler GetAllPartnerCompleted;
        
        public event GetAllPartnerMobileCompletedEventHandler GetAllPartnerMobileCompleted;
        
        public event GetAllPartnerMobileJsonCompletedEventHandler GetAllPartnerMobileJsonCompleted;
        
        public event GetAllPartnerMobileJsonWPCompletedEventHandler GetAllPartnerMobileJsonWPCompleted;
        
        public event GetAllCityCompletedEventHandler GetAllCityCompleted;
        
        public event GetAllNeighborhoodCompletedEventHandler GetAllNeighborhoodCompleted;
        
        public event GetAllExpertiseCompletedEventHandler GetAllExpertiseCompleted;
        
        public event GetAllExpertiseFieldsCompletedEventHandler GetAllExpertiseFieldsCompleted;
        
        public event GetDbVersionCompletedEventHandler GetDbVersionCompleted;
        
        public event GetDbVersionMobileCompletedEventHandler GetDbVersionMobileCompleted;
        
        public event GetHealthPlanInformationCompletedEventHandler GetHealthPlanInformationCompleted;
        
        public event GetHealthPlanInformationMobileCompletedEventHandler GetHealthPlanInformationMobileCompleted;
                

        public NorraVan.Model.Parceiro[] getParceiros(string numContrato, string numFamilia, EncryptedString.MobileType mobType)
        {
            NorraVan.Model.Parceiro[] listaParceiros = this.GetAllPartner(numContrato, numFamilia);

            this.getParceirosDecript(ref listaParceiros, mobType);

            return listaParceiros;
        }

        public NorraVan.Model.Parceiro[] getDados_ParceirosMobile(string numContrato, string numFamilia, int inicio, int itens, EncryptedString.MobileType mobType)
        {
            if (inicio == 1 || this.TodosParceiros == null) {
                this.TodosParceiros = GetAllPartner(numContrato, numFamilia);

            }
            if (this.TodosParceiros == null) return null;

            if ((inicio + itens - 1) > this.TodosParceiros.Length)
                itens = Math.Max(0, this.TodosParceiros.Length - inicio + 1);

            NorraVan.Model.Parceiro[] listaParceiros = new NorraVan.Model.Parceiro[itens];
            for (int i = 0; i < itens; i++)
            {
                listaParceiros[i] = this.TodosParceiros[inicio - 1 + i];
            }

            this.getParceirosDecript(ref listaParceiros, mobType);

            return listaParceiros;
        }

        private void getParceirosDecript(ref NorraVan.Model.Parceiro[] Parceiros, EncryptedString.MobileType mobType)
        {
            if (Parceiros != null)
            {
                for (int i = 0; i < Parceiros.Length; i++)
                {
                    try {
                        Parceiros[i].Prestador = EncryptedString.DecryptString(Parceiros[i].Prestador, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Prestador - "+ex.Message);
                    }
                    try {
                        Parceiros[i].CRM = EncryptedString.DecryptString(Parceiros[i].CRM, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro CRM - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Nome = EncryptedString.DecryptString(Parceiros[i].Nome, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Nome - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Data_Admissao = EncryptedString.DecryptString(Parceiros[i].Data_Admissao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Data_Admissao - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Codigo_Especialidade = EncryptedString.DecryptString(Parceiros[i].Codigo_Especialidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Codigo_Especialidade - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Especialidade = EncryptedString.DecryptString(Parceiros[i].Especialidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Especialidade - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Codigo_Atuacao_Especialidade = EncryptedString.DecryptString(Parceiros[i].Codigo_Atuacao_Especialidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Codigo_Atuacao_Especialidade - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Codigo_Area_Atuacao = EncryptedString.DecryptString(Parceiros[i].Codigo_Area_Atuacao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Codigo_Area_Atuacao - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Area_De_Atuacao = EncryptedString.DecryptString(Parceiros[i].Area_De_Atuacao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Area_De_Atuacao - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Logradouro = EncryptedString.DecryptString(Parceiros[i].Logradouro, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Logradouro - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Complemento = EncryptedString.DecryptString(Parceiros[i].Complemento, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Complemento - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Bairro = EncryptedString.DecryptString(Parceiros[i].Bairro, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Bairro - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Codigo_Cidade = EncryptedString.DecryptString(Parceiros[i].Codigo_Cidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Codigo_Cidade - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Cidade = EncryptedString.DecryptString(Parceiros[i].Cidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Cidade - "+ex.Message);
                    }
                    try {
                        Parceiros[i].CEP = EncryptedString.DecryptString(Parceiros[i].CEP, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro CEP - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Telefone = EncryptedString.DecryptString(Parceiros[i].Telefone, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Telefone - "+ex.Message);
                    }
                    try {
                        Parceiros[i].FAX = EncryptedString.DecryptString(Parceiros[i].FAX, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro FAX - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Email = EncryptedString.DecryptString(Parceiros[i].Email, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Email - "+ex.Message);
                    }
                    try {
                        Parceiros[i].TpPrestador = EncryptedString.DecryptString(Parceiros[i].TpPrestador, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro TpPrestador - "+ex.Message);
                    }
                    try {
                        Parceiros[i].AoPublicaEmail = EncryptedString.DecryptString(Parceiros[i].AoPublicaEmail, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro AoPublicaEmail - "+ex.Message);
                    }
                    try {
                        Parceiros[i].AoSituacao = EncryptedString.DecryptString(Parceiros[i].AoSituacao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro AoSituacao - "+ex.Message);
                    }
                    try {
                        Parceiros[i].NoFantasia = EncryptedString.DecryptString(Parceiros[i].NoFantasia, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NoFantasia - "+ex.Message);
                    }
                    try {
                        Parceiros[i].NrCgc_Cpf = EncryptedString.DecryptString(Parceiros[i].NrCgc_Cpf, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NrCgc_Cpf - "+ex.Message);
                    }
                    try {
                        Parceiros[i].TxSitioEletronico = EncryptedString.DecryptString(Parceiros[i].TxSitioEletronico, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro TxSitioEletronico - "+ex.Message);
                    }
                    try {
                        Parceiros[i].CRM_Responsavel_Tecnico = EncryptedString.DecryptString(Parceiros[i].CRM_Responsavel_Tecnico, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro CRM_Responsavel_Tecnico - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Responsavel_Tecnico = EncryptedString.DecryptString(Parceiros[i].Responsavel_Tecnico, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Responsavel_Tecnico - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Obs = EncryptedString.DecryptString(Parceiros[i].Obs, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Obs - "+ex.Message);
                    }
                    try {
                        Parceiros[i].Acreditado = EncryptedString.DecryptString(Parceiros[i].Acreditado, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro Acreditado - "+ex.Message);
                    }
                    try {
                        Parceiros[i].CdConselho_Prof = EncryptedString.DecryptString(Parceiros[i].CdConselho_Prof, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro CdConselho_Prof - "+ex.Message);
                    }
                    try {
                        Parceiros[i].AoPossuiCobertura = EncryptedString.DecryptString(Parceiros[i].AoPossuiCobertura, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro AoPossuiCobertura - "+ex.Message);
                    }
                    try {
                        Parceiros[i].AOURGENCIA_EMERGENCIA = EncryptedString.DecryptString(Parceiros[i].AOURGENCIA_EMERGENCIA, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro AOURGENCIA_EMERGENCIA - "+ex.Message);
                    }
                    try {
                        Parceiros[i].INDIC_RESIDENCIA = EncryptedString.DecryptString(Parceiros[i].INDIC_RESIDENCIA, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro INDIC_RESIDENCIA - "+ex.Message);
                    }
                    try {
                        Parceiros[i].INDIC_POS_GRAD = EncryptedString.DecryptString(Parceiros[i].INDIC_POS_GRAD, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro INDIC_POS_GRAD - "+ex.Message);
                    }
                    try {
                        Parceiros[i].PARTICIP_NOTIVISA = EncryptedString.DecryptString(Parceiros[i].PARTICIP_NOTIVISA, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro PARTICIP_NOTIVISA - "+ex.Message);
                    }
                    try {
                        Parceiros[i].PARTICIP_QUALISS_ANS = EncryptedString.DecryptString(Parceiros[i].PARTICIP_QUALISS_ANS, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro PARTICIP_QUALISS_ANS - "+ex.Message);
                    }
                    try {
                        Parceiros[i].PREST_ACRED = EncryptedString.DecryptString(Parceiros[i].PREST_ACRED, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro PREST_ACRED - "+ex.Message);
                    }
                    try {
                        Parceiros[i].INST_ACRED = EncryptedString.DecryptString(Parceiros[i].INST_ACRED, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro INST_ACRED - "+ex.Message);
                    }
                    try {
                        Parceiros[i].NIVEL_ACRED_50 = EncryptedString.DecryptString(Parceiros[i].NIVEL_ACRED_50, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NIVEL_ACRED_50 - "+ex.Message);
                    }
                    try {
                        Parceiros[i].POSSUI_CERTIFICACAO = EncryptedString.DecryptString(Parceiros[i].POSSUI_CERTIFICACAO, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro POSSUI_CERTIFICACAO - "+ex.Message);
                    }
                    try {
                        Parceiros[i].NR_ESP_RCE = EncryptedString.DecryptString(Parceiros[i].NR_ESP_RCE, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NR_ESP_RCE - " + ex.Message);
                    }
                }
            }
        }

        public void Teste_getParceiros()
        {
            NorraVan.Model.Parceiro[] Parceiros = this.getDados_ParceirosMobile ("5447", "000008", 1, 30, EncryptedString.MobileType.ios);

            System.Console.Out.WriteLine("PARCEIROS");
            if (Parceiros == null) {
                System.Console.Out.WriteLine("Sem dados");
            }
        }

        public void Teste_countParceiros()
        {
            System.Console.Out.WriteLine("PARCEIROS");
            NorraVan.Model.Parceiro[] Parceiros1 = this.GetAllPartner("5447", "000008");
            if (Parceiros1 != null) {
                System.Console.Out.WriteLine("TOTAL 1 = " + Parceiros1.Length.ToString());
            } else {
                System.Console.Out.WriteLine("TOTAL 1 = Sem dados");
                return;
            }
            NorraVan.Model.Parceiro[] Parceiros2 = this.GetAllPartner("5999", "000119");
            if (Parceiros2 != null) {
                System.Console.Out.WriteLine("TOTAL 2 = " + Parceiros2.Length.ToString());
            } else {
                System.Console.Out.WriteLine("TOTAL 2 = Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllPartner", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.Parceiro[] GetAllPartner(string nrContrato, string nrFamilia) {
            object[] results = this.Invoke("GetAllPartner", new object[] {
                        nrContrato,
                        nrFamilia});
            return ((NorraVan.Model.Parceiro[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllPartner(string nrContrato, string nrFamilia, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllPartner", new object[] {
                        nrContrato,
                        nrFamilia}, callback, asyncState);
        }
        
        public NorraVan.Model.Parceiro[] EndGetAllPartner(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.Parceiro[])(results[0]));
        }
        
        public void GetAllPartnerAsync(string nrContrato, string nrFamilia) {
            this.GetAllPartnerAsync(nrContrato, nrFamilia, null);
        }
        
        public void GetAllPartnerAsync(string nrContrato, string nrFamilia, object userState) {
            if ((this.GetAllPartnerOperationCompleted == null)) {
                this.GetAllPartnerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPartnerOperationCompleted);
            }
            this.InvokeAsync("GetAllPartner", new object[] {
                        nrContrato,
                        nrFamilia}, this.GetAllPartnerOperationCompleted, userState);
        }
        
        private void OnGetAllPartnerOperationCompleted(object arg) {
            if ((this.GetAllPartnerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPartnerCompleted(this, new GetAllPartnerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllPartnerMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.Parceiro[] GetAllPartnerMobile(string nrContrato, string nrFamilia, int index, int count) {
            object[] results = this.Invoke("GetAllPartnerMobile", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count});
            return ((NorraVan.Model.Parceiro[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllPartnerMobile(string nrContrato, string nrFamilia, int index, int count, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllPartnerMobile", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count}, callback, asyncState);
        }
        
        public NorraVan.Model.Parceiro[] EndGetAllPartnerMobile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.Parceiro[])(results[0]));
        }
        
        public void GetAllPartnerMobileAsync(string nrContrato, string nrFamilia, int index, int count) {
            this.GetAllPartnerMobileAsync(nrContrato, nrFamilia, index, count, null);
        }
        
        public void GetAllPartnerMobileAsync(string nrContrato, string nrFamilia, int index, int count, object userState) {
            if ((this.GetAllPartnerMobileOperationCompleted == null)) {
                this.GetAllPartnerMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPartnerMobileOperationCompleted);
            }
            this.InvokeAsync("GetAllPartnerMobile", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count}, this.GetAllPartnerMobileOperationCompleted, userState);
        }
        
        private void OnGetAllPartnerMobileOperationCompleted(object arg) {
            if ((this.GetAllPartnerMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPartnerMobileCompleted(this, new GetAllPartnerMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllPartnerMobileJson", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public string GetAllPartnerMobileJson(string nrContrato, string nrFamilia, int index, int count) {
            object[] results = this.Invoke("GetAllPartnerMobileJson", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllPartnerMobileJson(string nrContrato, string nrFamilia, int index, int count, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllPartnerMobileJson", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count}, callback, asyncState);
        }
        
        public string EndGetAllPartnerMobileJson(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetAllPartnerMobileJsonAsync(string nrContrato, string nrFamilia, int index, int count) {
            this.GetAllPartnerMobileJsonAsync(nrContrato, nrFamilia, index, count, null);
        }
        
        public void GetAllPartnerMobileJsonAsync(string nrContrato, string nrFamilia, int index, int count, object userState) {
            if ((this.GetAllPartnerMobileJsonOperationCompleted == null)) {
                this.GetAllPartnerMobileJsonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPartnerMobileJsonOperationCompleted);
            }
            this.InvokeAsync("GetAllPartnerMobileJson", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count}, this.GetAllPartnerMobileJsonOperationCompleted, userState);
        }
        
        private void OnGetAllPartnerMobileJsonOperationCompleted(object arg) {
            if ((this.GetAllPartnerMobileJsonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPartnerMobileJsonCompleted(this, new GetAllPartnerMobileJsonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllPartnerMobileJsonWP", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public string GetAllPartnerMobileJsonWP(string nrContrato, string nrFamilia, int index, int count) {
            object[] results = this.Invoke("GetAllPartnerMobileJsonWP", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllPartnerMobileJsonWP(string nrContrato, string nrFamilia, int index, int count, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllPartnerMobileJsonWP", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count}, callback, asyncState);
        }
        
        public string EndGetAllPartnerMobileJsonWP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetAllPartnerMobileJsonWPAsync(string nrContrato, string nrFamilia, int index, int count) {
            this.GetAllPartnerMobileJsonWPAsync(nrContrato, nrFamilia, index, count, null);
        }
        
        public void GetAllPartnerMobileJsonWPAsync(string nrContrato, string nrFamilia, int index, int count, object userState) {
            if ((this.GetAllPartnerMobileJsonWPOperationCompleted == null)) {
                this.GetAllPartnerMobileJsonWPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPartnerMobileJsonWPOperationCompleted);
            }
            this.InvokeAsync("GetAllPartnerMobileJsonWP", new object[] {
                        nrContrato,
                        nrFamilia,
                        index,
                        count}, this.GetAllPartnerMobileJsonWPOperationCompleted, userState);
        }
        
        private void OnGetAllPartnerMobileJsonWPOperationCompleted(object arg) {
            if ((this.GetAllPartnerMobileJsonWPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPartnerMobileJsonWPCompleted(this, new GetAllPartnerMobileJsonWPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public NorraVan.Model.Cidade[] getDados_Cidades(EncryptedString.MobileType mobType)
        {
            NorraVan.Model.Cidade[] cities = this.GetAllCity();

            if (cities != null) {
                for (int i = 0; i < cities.Length; i++)
                {
                    try {
                        cities[i].Nome = EncryptedString.DecryptString(cities[i].Nome, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        cities[i].Codigo = EncryptedString.DecryptString(cities[i].Codigo, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                }
            }

            return cities;
        }

        public void Teste_getCidades()
        {
            NorraVan.Model.Cidade[] cities = this.getDados_Cidades(EncryptedString.MobileType.android);

            System.Console.Out.WriteLine("CIDADES");
            if (cities != null) {
                for (int i = 0; i < cities.Length; ++i)
                    System.Console.Out.WriteLine(cities[i].toStringLine());
            } else {
                System.Console.Out.WriteLine("Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllCity", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.Cidade[] GetAllCity() {
            object[] results = this.Invoke("GetAllCity", new object[0]);
            return ((NorraVan.Model.Cidade[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllCity(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllCity", new object[0], callback, asyncState);
        }
        
        public NorraVan.Model.Cidade[] EndGetAllCity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.Cidade[])(results[0]));
        }
        
        public void GetAllCityAsync() {
            this.GetAllCityAsync(null);
        }
        
        public void GetAllCityAsync(object userState) {
            if ((this.GetAllCityOperationCompleted == null)) {
                this.GetAllCityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllCityOperationCompleted);
            }
            this.InvokeAsync("GetAllCity", new object[0], this.GetAllCityOperationCompleted, userState);
        }
        
        private void OnGetAllCityOperationCompleted(object arg) {
            if ((this.GetAllCityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllCityCompleted(this, new GetAllCityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public NorraVan.Model.Bairro[] getDados_Bairros(EncryptedString.MobileType mobType)
        {
            NorraVan.Model.Bairro[] neighborhoods = this.GetAllNeighborhood();

            if (neighborhoods != null) {
                for (int i = 0; i < neighborhoods.Length; i++)
                {
                    try {
                        neighborhoods[i].Nome = EncryptedString.DecryptString(neighborhoods[i].Nome, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        neighborhoods[i].Codigo = EncryptedString.DecryptString(neighborhoods[i].Codigo, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                }
            }

            return neighborhoods;
        }

        public void Teste_getBairros()
        {
            NorraVan.Model.Bairro[] neighborhoods = this.getDados_Bairros(EncryptedString.MobileType.android);

            System.Console.Out.WriteLine("BAIRROS");
            if (neighborhoods != null) {
                for (int i = 0; i < neighborhoods.Length; ++i)
                    System.Console.Out.WriteLine(neighborhoods[i].toStringLine());
            } else {
                System.Console.Out.WriteLine("Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllNeighborhood", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.Bairro[] GetAllNeighborhood() {
            object[] results = this.Invoke("GetAllNeighborhood", new object[0]);
            return ((NorraVan.Model.Bairro[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllNeighborhood(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllNeighborhood", new object[0], callback, asyncState);
        }
        
        public NorraVan.Model.Bairro[] EndGetAllNeighborhood(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.Bairro[])(results[0]));
        }
        
        public void GetAllNeighborhoodAsync() {
            this.GetAllNeighborhoodAsync(null);
        }
        
        public void GetAllNeighborhoodAsync(object userState) {
            if ((this.GetAllNeighborhoodOperationCompleted == null)) {
                this.GetAllNeighborhoodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllNeighborhoodOperationCompleted);
            }
            this.InvokeAsync("GetAllNeighborhood", new object[0], this.GetAllNeighborhoodOperationCompleted, userState);
        }
        
        private void OnGetAllNeighborhoodOperationCompleted(object arg) {
            if ((this.GetAllNeighborhoodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllNeighborhoodCompleted(this, new GetAllNeighborhoodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public NorraVan.Model.Especialidade[] getDados_Especialidades(EncryptedString.MobileType mobType)
        {
            NorraVan.Model.Especialidade[] expertises = this.GetAllExpertise();

            if (expertises != null) {
                for (int i = 0; i < expertises.Length; i++)
                {
                    try {
                        expertises[i].Nome = EncryptedString.DecryptString(expertises[i].Nome, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        expertises[i].Codigo = EncryptedString.DecryptString(expertises[i].Codigo, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        expertises[i].CodigoCidade = EncryptedString.DecryptString(expertises[i].CodigoCidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        expertises[i].Bairro = EncryptedString.DecryptString(expertises[i].Bairro, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        expertises[i].TipoPrestador = EncryptedString.DecryptString(expertises[i].TipoPrestador, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                }
            }

            return expertises;
        }

        public void Teste_getEspecialidades()
        {
            NorraVan.Model.Especialidade[] expertises = this.getDados_Especialidades(EncryptedString.MobileType.android);

            System.Console.Out.WriteLine("ESPECIALIDADES");
            if (expertises != null) {
                for (int i = 0; i < expertises.Length; ++i)
                    System.Console.Out.WriteLine(expertises[i].toStringLine());
            } else {
                System.Console.Out.WriteLine("Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllExpertise", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.Especialidade[] GetAllExpertise() {
            object[] results = this.Invoke("GetAllExpertise", new object[0]);
            return ((NorraVan.Model.Especialidade[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllExpertise(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllExpertise", new object[0], callback, asyncState);
        }
        
        public NorraVan.Model.Especialidade[] EndGetAllExpertise(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.Especialidade[])(results[0]));
        }
        
        public void GetAllExpertiseAsync() {
            this.GetAllExpertiseAsync(null);
        }
        
        public void GetAllExpertiseAsync(object userState) {
            if ((this.GetAllExpertiseOperationCompleted == null)) {
                this.GetAllExpertiseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllExpertiseOperationCompleted);
            }
            this.InvokeAsync("GetAllExpertise", new object[0], this.GetAllExpertiseOperationCompleted, userState);
        }
        
        private void OnGetAllExpertiseOperationCompleted(object arg) {
            if ((this.GetAllExpertiseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllExpertiseCompleted(this, new GetAllExpertiseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public NorraVan.Model.AreaAtuacao[] getDados_AreasAtuacao(EncryptedString.MobileType mobType)
        {
            NorraVan.Model.AreaAtuacao[] expertiseFields = this.GetAllExpertiseFields();

            if (expertiseFields != null) {
                for (int i = 0; i < expertiseFields.Length; i++)
                {
                    try {
                        expertiseFields[i].Nome = EncryptedString.DecryptString(expertiseFields[i].Nome, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        expertiseFields[i].Codigo = EncryptedString.DecryptString(expertiseFields[i].Codigo, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                    try {
                        expertiseFields[i].Codigo_Atuacao_Especialidade = EncryptedString.DecryptString(expertiseFields[i].Codigo_Atuacao_Especialidade, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch {}
                }
            }

            return expertiseFields;
        }

        public void Teste_getAreasAtuacao()
        {
            NorraVan.Model.AreaAtuacao[] expertiseFields = this.getDados_AreasAtuacao(EncryptedString.MobileType.android);

            System.Console.Out.WriteLine("ÁREAS DE ATUAÇÃO");
            if (expertiseFields != null) {
                for (int i = 0; i < expertiseFields.Length; ++i)
                    System.Console.Out.WriteLine(expertiseFields[i].toStringLine());
            } else {
                System.Console.Out.WriteLine("Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllExpertiseFields", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.AreaAtuacao[] GetAllExpertiseFields() {
            object[] results = this.Invoke("GetAllExpertiseFields", new object[0]);
            return ((NorraVan.Model.AreaAtuacao[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllExpertiseFields(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllExpertiseFields", new object[0], callback, asyncState);
        }
        
        public NorraVan.Model.AreaAtuacao[] EndGetAllExpertiseFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.AreaAtuacao[])(results[0]));
        }
        
        public void GetAllExpertiseFieldsAsync() {
            this.GetAllExpertiseFieldsAsync(null);
        }
        
        public void GetAllExpertiseFieldsAsync(object userState) {
            if ((this.GetAllExpertiseFieldsOperationCompleted == null)) {
                this.GetAllExpertiseFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllExpertiseFieldsOperationCompleted);
            }
            this.InvokeAsync("GetAllExpertiseFields", new object[0], this.GetAllExpertiseFieldsOperationCompleted, userState);
        }
        
        private void OnGetAllExpertiseFieldsOperationCompleted(object arg) {
            if ((this.GetAllExpertiseFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllExpertiseFieldsCompleted(this, new GetAllExpertiseFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public string getDados_VersaoDb(EncryptedString.MobileType mobType)
        {
            string dbVersionMobile = this.GetDbVersionMobile();
            try {
                dbVersionMobile = EncryptedString.DecryptString(dbVersionMobile, "YOUR_DECRYPTION_KEY", mobType);
            }
            catch (Exception ex) {
                System.Console.Out.WriteLine("Erro dbVersion - "+ex.Message);
                dbVersionMobile = null;
            }

            return dbVersionMobile;
        }

        public void Teste_getDbVersion()
        {
            String dbVersion = this.GetDbVersion();
            try {
                dbVersion = EncryptedString.DecryptString(dbVersion, "YOUR_DECRYPTION_KEY", EncryptedString.MobileType.android);
            }
            catch (Exception ex) {
                System.Console.Out.WriteLine("Erro dbVersion - "+ex.Message);
            }

            String dbVersionMobile = this.getDados_VersaoDb (EncryptedString.MobileType.android);

            System.Console.Out.WriteLine("DB-VERSION");
            if (dbVersion != null) {
                System.Console.Out.WriteLine("DbVersion - " + dbVersion);
            } else {
                System.Console.Out.WriteLine("DbVersion - Sem dados");
            }
            if (dbVersionMobile != null) {
                System.Console.Out.WriteLine("DbVersionMobile - " + dbVersionMobile);
            } else {
                System.Console.Out.WriteLine("DbVersionMobile - Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDbVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public string GetDbVersion() {
            object[] results = this.Invoke("GetDbVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDbVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDbVersion", new object[0], callback, asyncState);
        }
        
        public string EndGetDbVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetDbVersionAsync() {
            this.GetDbVersionAsync(null);
        }
        
        public void GetDbVersionAsync(object userState) {
            if ((this.GetDbVersionOperationCompleted == null)) {
                this.GetDbVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDbVersionOperationCompleted);
            }
            this.InvokeAsync("GetDbVersion", new object[0], this.GetDbVersionOperationCompleted, userState);
        }
        
        private void OnGetDbVersionOperationCompleted(object arg) {
            if ((this.GetDbVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDbVersionCompleted(this, new GetDbVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDbVersionMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public string GetDbVersionMobile() {
            object[] results = this.Invoke("GetDbVersionMobile", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDbVersionMobile(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDbVersionMobile", new object[0], callback, asyncState);
        }
        
        public string EndGetDbVersionMobile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetDbVersionMobileAsync() {
            this.GetDbVersionMobileAsync(null);
        }
        
        public void GetDbVersionMobileAsync(object userState) {
            if ((this.GetDbVersionMobileOperationCompleted == null)) {
                this.GetDbVersionMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDbVersionMobileOperationCompleted);
            }
            this.InvokeAsync("GetDbVersionMobile", new object[0], this.GetDbVersionMobileOperationCompleted, userState);
        }
        
        private void OnGetDbVersionMobileOperationCompleted(object arg) {
            if ((this.GetDbVersionMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDbVersionMobileCompleted(this, new GetDbVersionMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public NorraVan.Model.InfoPlano[] getInfoPlanos(string numContrato, string numFamilia, EncryptedString.MobileType mobType)
        {
            NorraVan.Model.InfoPlano[] infoPlanos = this.GetHealthPlanInformation(numContrato, numFamilia);
            this.getInfoPlanosDecript (ref infoPlanos, mobType);
            return infoPlanos;
        }

        public NorraVan.Model.InfoPlano[] getDados_InfoPlanosMobile(string numContrato, string numFamilia, EncryptedString.MobileType mobType)
        {
            NorraVan.Model.InfoPlano[] infoPlanos = this.GetHealthPlanInformationMobile(numContrato, numFamilia);
            this.getInfoPlanosDecript (ref infoPlanos, mobType);
            return infoPlanos;
        }

        private void getInfoPlanosDecript(ref NorraVan.Model.InfoPlano[] InfoPlanos, EncryptedString.MobileType mobType)
        {
            if (InfoPlanos != null) {
                for (int i = 0; i < InfoPlanos.Length; i++)
                {
                    try {
                        InfoPlanos[i].NrContrato = EncryptedString.DecryptString(InfoPlanos[i].NrContrato, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NrContrato - "+ex.Message);
                    }

                    try {
                        InfoPlanos[i].NrRegistro_ANS = EncryptedString.DecryptString(InfoPlanos[i].NrRegistro_ANS, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NrRegistro_ANS - "+ex.Message);
                    }

                    try {
                        InfoPlanos[i].TpContratacao = EncryptedString.DecryptString(InfoPlanos[i].TpContratacao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro TpContratacao - "+ex.Message);
                    }

                    try {
                        InfoPlanos[i].NoContrato = EncryptedString.DecryptString(InfoPlanos[i].NoContrato, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro NoContrato - "+ex.Message);
                    }

                    try {
                        InfoPlanos[i].TpSegmentacao = EncryptedString.DecryptString(InfoPlanos[i].TpSegmentacao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro TpSegmentacao - "+ex.Message);
                    }

                    try {
                        InfoPlanos[i].TpAbrangencia = EncryptedString.DecryptString(InfoPlanos[i].TpAbrangencia, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro TpAbrangencia - "+ex.Message);
                    }

                    try {
                        InfoPlanos[i].TpSituacao = EncryptedString.DecryptString(InfoPlanos[i].TpSituacao, "YOUR_DECRYPTION_KEY", mobType);
                    }
                    catch (Exception ex) {
                        System.Console.Out.WriteLine("Erro TpSituacao - "+ex.Message);
                    }
                }
            }
        }

        public void Teste_getInfoPlanos()
        {
            NorraVan.Model.InfoPlano[] infoPlanos = this.getDados_InfoPlanosMobile ("5447", "000008", EncryptedString.MobileType.android);

            System.Console.Out.WriteLine("INFO-PLANOS");
            if (infoPlanos != null) {
                for (int i = 0; i < infoPlanos.Length; ++i)
                    System.Console.Out.WriteLine(infoPlanos[i].toStringLine());
            } else {
                System.Console.Out.WriteLine("Sem dados");
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHealthPlanInformation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.InfoPlano[] GetHealthPlanInformation(string nrContrato, string nrFamilia) {
            object[] results = this.Invoke("GetHealthPlanInformation", new object[] {
                        nrContrato,
                        nrFamilia});
            return ((NorraVan.Model.InfoPlano[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetHealthPlanInformation(string nrContrato, string nrFamilia, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHealthPlanInformation", new object[] {
                        nrContrato,
                        nrFamilia}, callback, asyncState);
        }
        
        public NorraVan.Model.InfoPlano[] EndGetHealthPlanInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.InfoPlano[])(results[0]));
        }
        
        public void GetHealthPlanInformationAsync(string nrContrato, string nrFamilia) {
            this.GetHealthPlanInformationAsync(nrContrato, nrFamilia, null);
        }
        
        public void GetHealthPlanInformationAsync(string nrContrato, string nrFamilia, object userState) {
            if ((this.GetHealthPlanInformationOperationCompleted == null)) {
                this.GetHealthPlanInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHealthPlanInformationOperationCompleted);
            }
            this.InvokeAsync("GetHealthPlanInformation", new object[] {
                        nrContrato,
                        nrFamilia}, this.GetHealthPlanInformationOperationCompleted, userState);
        }
        
        private void OnGetHealthPlanInformationOperationCompleted(object arg) {
            if ((this.GetHealthPlanInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHealthPlanInformationCompleted(this, new GetHealthPlanInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHealthPlanInformationMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        
        public NorraVan.Model.InfoPlano[] GetHealthPlanInformationMobile(string nrContrato, string nrFamilia) {
            object[] results = this.Invoke("GetHealthPlanInformationMobile", new object[] {
                        nrContrato,
                        nrFamilia});
            return ((NorraVan.Model.InfoPlano[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetHealthPlanInformationMobile(string nrContrato, string nrFamilia, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHealthPlanInformationMobile", new object[] {
                        nrContrato,
                        nrFamilia}, callback, asyncState);
        }
        
        public NorraVan.Model.InfoPlano[] EndGetHealthPlanInformationMobile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NorraVan.Model.InfoPlano[])(results[0]));
        }
        
        public void GetHealthPlanInformationMobileAsync(string nrContrato, string nrFamilia) {
            this.GetHealthPlanInformationMobileAsync(nrContrato, nrFamilia, null);
        }
        
        public void GetHealthPlanInformationMobileAsync(string nrContrato, string nrFamilia, object userState) {
            if ((this.GetHealthPlanInformationMobileOperationCompleted == null)) {
                this.GetHealthPlanInformationMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHealthPlanInformationMobileOperationCompleted);
            }
            this.InvokeAsync("GetHealthPlanInformationMobile", new object[] {
                        nrContrato,
                        nrFamilia}, this.GetHealthPlanInformationMobileOperationCompleted, userState);
        }
        
        private void OnGetHealthPlanInformationMobileOperationCompleted(object arg) {
            if ((this.GetHealthPlanInformationMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHealthPlanInformationMobileCompleted(this, new GetHealthPlanInformationMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
