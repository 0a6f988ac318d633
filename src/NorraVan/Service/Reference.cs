namespace NorraVan.Service{
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllCityCompletedEventHandler(object sender, GetAllCityCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllExpertiseFieldsCompletedEventHandler(object sender, GetAllExpertiseFieldsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllExpertiseCompletedEventHandler(object sender, GetAllExpertiseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllNeighborhoodCompletedEventHandler(object sender, GetAllNeighborhoodCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllPartnerMobileJsonCompletedEventHandler(object sender, GetAllPartnerMobileJsonCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllPartnerMobileJsonWPCompletedEventHandler(object sender, GetAllPartnerMobileJsonWPCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllPartnerMobileCompletedEventHandler(object sender, GetAllPartnerMobileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetAllPartnerCompletedEventHandler(object sender, GetAllPartnerCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetDbVersionMobileCompletedEventHandler(object sender, GetDbVersionMobileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetDbVersionCompletedEventHandler(object sender, GetDbVersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetHealthPlanInformationMobileCompletedEventHandler(object sender, GetHealthPlanInformationMobileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetHealthPlanInformationCompletedEventHandler(object sender, GetHealthPlanInformationCompletedEventArgs e);
}

#pragma warning restore 1591
