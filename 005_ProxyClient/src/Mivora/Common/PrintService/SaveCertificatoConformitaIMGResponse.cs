#pragma warning disable 1591

namespace Mivora.Common.PrintService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveCertificatoConformitaIMGResponse {
        
        public SaveCertificatoConformitaIMGResponse() {
        }
    }
}
#pragma warning restore 1591
