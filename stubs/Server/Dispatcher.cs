// Stand-in for the maker's WCF server: one universal operation receives every request; the request action names
// the operation of the client contract (ContractDescription of the ProxyClient interface); its parameters are read
// with DataContractSerializer and the operation's parameter types (message contracts: their headers and body
// members), the Handlers/Store do the work, and the reply is written as the client contract expects it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    [ServiceContract]
    public interface IUniversal
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Process(Message request);
    }

    /// <summary>A request: the operation, its service and its parameters in order</summary>
    public class Call
    {
        public string Service;
        public string Name;
        public List<Param> Params = new List<Param>();
        public Type ResultType;
        public Type[] ServiceTypes;
    }

    public class Param
    {
        public string Name;
        public Type Type;
        public object Value;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any, UseSynchronizationContext = false)]
    public class Dispatcher : IUniversal
    {
        private readonly Dictionary<string, KeyValuePair<string, OperationDescription>> operations =
            new Dictionary<string, KeyValuePair<string, OperationDescription>>();
        private readonly Dictionary<string, Type[]> serviceTypes = new Dictionary<string, Type[]>();
        private readonly Dictionary<string, DataContractSerializer> serializers = new Dictionary<string, DataContractSerializer>();
        private readonly Type[] knownTypes;
        private readonly Handlers handlers;

        public Dispatcher(Handlers handlers)
        {
            this.handlers = handlers;
            knownTypes = typeof(BaseObject).Assembly.GetTypes()
                .Where(t => !t.IsGenericTypeDefinition && t.IsDefined(typeof(DataContractAttribute), false)).ToArray();
            foreach (var service in StandIn.Services)
            {
                var contract = ContractDescription.GetContract(service.Value);
                foreach (OperationDescription od in contract.Operations)
                    operations[od.Messages[0].Action] = new KeyValuePair<string, OperationDescription>(service.Key, od);
                // the entity types the service's operations use (parameters and results)
                serviceTypes[service.Key] = contract.Operations.SelectMany(o => o.Messages)
                    .SelectMany(m => m.Body.Parts.Concat(new[] { m.Body.ReturnValue }))
                    .Where(p => p != null).Select(p => Store.ElementType(p.Type))
                    .Where(Store.IsEntity).Distinct().ToArray();
            }
        }

        public Message Process(Message request)
        {
            OperationDescription od = null;
            try
            {
                KeyValuePair<string, OperationDescription> op;
                if (!operations.TryGetValue(request.Headers.Action ?? "", out op))
                    throw new FaultException("Unknown operation " + request.Headers.Action);
                od = op.Value;
                object result = handlers.Execute(ReadCall(op.Key, od, request));
                return od.IsOneWay ? null : WriteReply(request.Version, od, result);
            }
            catch (Exception ex)
            {
                // a refusal (FaultException) or a failure: the client gets a FaultException with its message; a BaseFault
                // goes with the action of the operation's FaultContract, so that the client reads it as FaultException<BaseFault>
                if (!(ex is FaultException)) Console.WriteLine(request.Headers.Action + ": " + ex);
                var fault = ex as FaultException<BaseFault>;
                FaultDescription contratto = fault == null || od == null ? null : od.Faults.FirstOrDefault(f => f.DetailType == typeof(BaseFault));
                if (contratto != null)
                    return Message.CreateMessage(request.Version, fault.CreateMessageFault(), contratto.Action);
                return Message.CreateMessage(request.Version, MessageFault.CreateFault(FaultCode.CreateReceiverFaultCode("Fault", ""),
                    ex.Message), "http://schemas.microsoft.com/net/2005/12/windowscommunicationfoundation/dispatcher/fault");
            }
        }

        #region Request
        private Call ReadCall(string service, OperationDescription od, Message request)
        {
            MessageDescription input = od.Messages[0];
            MessageDescription output = od.Messages.Count > 1 ? od.Messages[1] : null;
            var call = new Call { Service = service, Name = od.Name, ServiceTypes = serviceTypes[service] };
            call.ResultType = output == null || output.MessageType != null || output.Body.ReturnValue == null
                ? typeof(void) : output.Body.ReturnValue.Type;

            foreach (MessageHeaderDescription h in input.Headers)
            {
                int i = request.Headers.FindHeader(h.Name, h.Namespace);
                object value = i < 0 ? null : Serializer(h.Type, h.Name, h.Namespace).ReadObject(request.Headers.GetReaderAtHeader(i));
                call.Params.Add(new Param { Name = h.Name, Type = h.Type, Value = value });
            }
            XmlDictionaryReader reader = request.IsEmpty ? null : request.GetReaderAtBodyContents();
            bool wrapped = input.Body.WrapperName != null;
            if (reader != null && wrapped)
            {
                reader.MoveToContent();
                if (reader.IsEmptyElement) reader = null;
                else reader.ReadStartElement();
            }
            foreach (MessagePartDescription part in input.Body.Parts)
            {
                object value = null;
                if (reader != null && reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == part.Name)
                {
                    if (part.Type == typeof(Stream))
                        value = new MemoryStream(reader.ReadElementContentAsBase64());
                    else
                        value = Serializer(part.Type, part.Name, part.Namespace).ReadObject(reader);
                }
                call.Params.Add(new Param { Name = part.Name, Type = part.Type, Value = value ?? Store.DefaultOf(part.Type) });
            }
            return call;
        }
        #endregion

        #region Reply
        private Message WriteReply(MessageVersion version, OperationDescription od, object result)
        {
            MessageDescription output = od.Messages[1];
            var parts = new List<KeyValuePair<MessagePartDescription, object>>();
            if (output.MessageType != null)
            {
                // message contract reply: its body members, read from the result
                foreach (MessagePartDescription part in output.Body.Parts)
                    parts.Add(new KeyValuePair<MessagePartDescription, object>(part,
                        result == null ? null : Store.ValueOf(part.MemberInfo, result)));
            }
            else if (output.Body.ReturnValue != null && output.Body.ReturnValue.Type != typeof(void))
                parts.Add(new KeyValuePair<MessagePartDescription, object>(output.Body.ReturnValue, result));
            if (output.Body.WrapperName == null && parts.Count == 0)
                return Message.CreateMessage(version, output.Action);
            return Message.CreateMessage(version, output.Action, new ReplyWriter(this, output, parts));
        }

        private class ReplyWriter : BodyWriter
        {
            private readonly Dispatcher owner;
            private readonly MessageDescription output;
            private readonly List<KeyValuePair<MessagePartDescription, object>> parts;

            public ReplyWriter(Dispatcher owner, MessageDescription output, List<KeyValuePair<MessagePartDescription, object>> parts)
                : base(true)
            {
                this.owner = owner;
                this.output = output;
                this.parts = parts;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                if (output.Body.WrapperName != null) writer.WriteStartElement(output.Body.WrapperName, output.Body.WrapperNamespace);
                foreach (var part in parts)
                {
                    if (part.Key.Type == typeof(Stream))
                    {
                        byte[] bytes = Store.BytesOf(part.Value as Stream);
                        writer.WriteStartElement(part.Key.Name, part.Key.Namespace);
                        writer.WriteBase64(bytes, 0, bytes.Length);
                        writer.WriteEndElement();
                    }
                    else
                        owner.Serializer(part.Key.Type, part.Key.Name, part.Key.Namespace).WriteObject(writer, part.Value);
                }
                if (output.Body.WrapperName != null) writer.WriteEndElement();
            }
        }
        #endregion

        private DataContractSerializer Serializer(Type type, string name, string ns)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + ns;
            lock (serializers)
            {
                DataContractSerializer serializer;
                if (!serializers.TryGetValue(key, out serializer))
                    serializers[key] = serializer = new DataContractSerializer(type, name, ns ?? "", knownTypes);
                return serializer;
            }
        }
    }
}
