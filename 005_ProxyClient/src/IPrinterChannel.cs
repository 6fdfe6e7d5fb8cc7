[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IPrinterChannel : IPrinter, System.ServiceModel.IClientChannel {
}
