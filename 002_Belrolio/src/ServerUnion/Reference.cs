namespace Belrolio.ServerUnion {
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void ActCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
