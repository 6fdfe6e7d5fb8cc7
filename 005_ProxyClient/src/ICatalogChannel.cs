[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface ICatalogChannel : ICatalog, System.ServiceModel.IClientChannel {
}
