[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface INetworkChannel : INetwork, System.ServiceModel.IClientChannel {
}
