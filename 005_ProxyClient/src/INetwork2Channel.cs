[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface INetwork2Channel : INetwork2, System.ServiceModel.IClientChannel {
}
