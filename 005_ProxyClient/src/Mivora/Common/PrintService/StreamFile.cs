#pragma warning disable 1591

namespace Mivora.Common.PrintService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StreamFile", WrapperNamespace="http://Mivora.Common", IsWrapped=true)]
    public class StreamFile {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://Mivora.Common")]
        public string FileName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="http://Mivora.Common", Order=0)]
        public System.IO.Stream FileStream;
        
        public StreamFile() {
        }
        
        public StreamFile(string FileName, System.IO.Stream FileStream) {
            this.FileName = FileName;
            this.FileStream = FileStream;
        }
    }
}
#pragma warning restore 1591
