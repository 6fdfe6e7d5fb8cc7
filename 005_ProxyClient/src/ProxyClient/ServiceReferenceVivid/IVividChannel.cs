[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IVividChannel : ProxyClient.ServiceReferenceVivid.IVivid, System.ServiceModel.IClientChannel {
}
