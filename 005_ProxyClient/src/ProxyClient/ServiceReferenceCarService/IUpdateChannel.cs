[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IUpdateChannel : ProxyClient.ServiceReferenceCarService.IUpdate, System.ServiceModel.IClientChannel {
}
