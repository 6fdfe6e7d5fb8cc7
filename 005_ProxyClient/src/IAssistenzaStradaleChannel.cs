[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IAssistenzaStradaleChannel : IAssistenzaStradale, System.ServiceModel.IClientChannel {
}
