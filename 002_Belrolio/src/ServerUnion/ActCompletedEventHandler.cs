using System.CodeDom.Compiler;
namespace Belrolio.ServerUnion
{
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void ActCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
