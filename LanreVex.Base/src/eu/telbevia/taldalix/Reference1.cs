#pragma warning disable 1591

namespace LanreVex.Base.eu.telbevia.taldalix {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void getHostStatusCompletedEventHandler(object sender, getHostStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void GetAuthorisationCodeCompletedEventHandler(object sender, GetAuthorisationCodeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void IsValidUCCompletedEventHandler(object sender, IsValidUCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void GetUpgradeFilesCompletedEventHandler(object sender, GetUpgradeFilesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void ConfirmActionCompletedEventHandler(object sender, ConfirmActionCompletedEventArgs e);
}

#pragma warning restore 1591
