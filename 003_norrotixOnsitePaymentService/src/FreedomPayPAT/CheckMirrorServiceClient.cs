namespace FreedomPayPAT {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Threading.Tasks;
    using System.ServiceModel;
    using System.Xml;
    using System.Xml.Xsl;
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    public class CheckMirrorServiceClient : System.ServiceModel.ClientBase<FreedomPayPAT.CheckMirrorService>, FreedomPayPAT.CheckMirrorService {
        
        public CheckMirrorServiceClient() : 
                base(CheckMirrorServiceClient.GetDefaultBinding(), CheckMirrorServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.SoapHttp_CheckMirrorService.ToString();
        }
        
        public CheckMirrorServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(CheckMirrorServiceClient.GetBindingForEndpoint(endpointConfiguration), CheckMirrorServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CheckMirrorServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(CheckMirrorServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CheckMirrorServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(CheckMirrorServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CheckMirrorServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.OpenCheckResponse1> FreedomPayPAT.CheckMirrorService.OpenCheckAsync(FreedomPayPAT.OpenCheckRequest1 request) {
            return base.Channel.OpenCheckAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.OpenCheckResponse1> OpenCheckAsync(FreedomPayPAT.OpenCheckRequest OpenCheckRequest) {
            FreedomPayPAT.OpenCheckRequest1 inValue = new FreedomPayPAT.OpenCheckRequest1();
            inValue.OpenCheckRequest = OpenCheckRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).OpenCheckAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.CloseCheckResponse1> FreedomPayPAT.CheckMirrorService.CloseCheckAsync(FreedomPayPAT.CloseCheckRequest1 request) {
            return base.Channel.CloseCheckAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.CloseCheckResponse1> CloseCheckAsync(FreedomPayPAT.CloseCheckRequest CloseCheckRequest) {
            FreedomPayPAT.CloseCheckRequest1 inValue = new FreedomPayPAT.CloseCheckRequest1();
            inValue.CloseCheckRequest = CloseCheckRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).CloseCheckAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.GetEscrowedPaymentsResponse1> FreedomPayPAT.CheckMirrorService.GetEscrowedPaymentsAsync(FreedomPayPAT.GetEscrowedPaymentsRequest1 request) {
            return base.Channel.GetEscrowedPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.GetEscrowedPaymentsResponse1> GetEscrowedPaymentsAsync(FreedomPayPAT.GetEscrowedPaymentsRequest GetEscrowedPaymentsRequest) {
            FreedomPayPAT.GetEscrowedPaymentsRequest1 inValue = new FreedomPayPAT.GetEscrowedPaymentsRequest1();
            inValue.GetEscrowedPaymentsRequest = GetEscrowedPaymentsRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).GetEscrowedPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.AcknowledgeEscrowedPaymentsResponse1> FreedomPayPAT.CheckMirrorService.AcknowledgeEscrowedPaymentsAsync(FreedomPayPAT.AcknowledgeEscrowedPaymentsRequest1 request) {
            return base.Channel.AcknowledgeEscrowedPaymentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.AcknowledgeEscrowedPaymentsResponse1> AcknowledgeEscrowedPaymentsAsync(FreedomPayPAT.AcknowledgeEscrowedPaymentsRequest AcknowledgeEscrowedPaymentsRequest) {
            FreedomPayPAT.AcknowledgeEscrowedPaymentsRequest1 inValue = new FreedomPayPAT.AcknowledgeEscrowedPaymentsRequest1();
            inValue.AcknowledgeEscrowedPaymentsRequest = AcknowledgeEscrowedPaymentsRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).AcknowledgeEscrowedPaymentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.AddPaymentResponse1> FreedomPayPAT.CheckMirrorService.AddPaymentAsync(FreedomPayPAT.AddPaymentRequest1 request) {
            return base.Channel.AddPaymentAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.AddPaymentResponse1> AddPaymentAsync(FreedomPayPAT.AddPaymentRequest AddPaymentRequest) {
            FreedomPayPAT.AddPaymentRequest1 inValue = new FreedomPayPAT.AddPaymentRequest1();
            inValue.AddPaymentRequest = AddPaymentRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).AddPaymentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.ClearEscrowAcknowledgementResponse1> FreedomPayPAT.CheckMirrorService.Debug_ClearEscrowAcknowledgementAsync(FreedomPayPAT.ClearEscrowAcknowledgementRequest1 request) {
            return base.Channel.Debug_ClearEscrowAcknowledgementAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.ClearEscrowAcknowledgementResponse1> Debug_ClearEscrowAcknowledgementAsync(FreedomPayPAT.ClearEscrowAcknowledgementRequest ClearEscrowAcknowledgementRequest) {
            FreedomPayPAT.ClearEscrowAcknowledgementRequest1 inValue = new FreedomPayPAT.ClearEscrowAcknowledgementRequest1();
            inValue.ClearEscrowAcknowledgementRequest = ClearEscrowAcknowledgementRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).Debug_ClearEscrowAcknowledgementAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FreedomPayPAT.MarkPaymentVoidedResponse1> FreedomPayPAT.CheckMirrorService.Debug_MarkPaymentVoidedAsync(FreedomPayPAT.MarkPaymentVoidedRequest1 request) {
            return base.Channel.Debug_MarkPaymentVoidedAsync(request);
        }
        
        public System.Threading.Tasks.Task<FreedomPayPAT.MarkPaymentVoidedResponse1> Debug_MarkPaymentVoidedAsync(FreedomPayPAT.MarkPaymentVoidedRequest MarkPaymentVoidedRequest) {
            FreedomPayPAT.MarkPaymentVoidedRequest1 inValue = new FreedomPayPAT.MarkPaymentVoidedRequest1();
            inValue.MarkPaymentVoidedRequest = MarkPaymentVoidedRequest;
            return ((FreedomPayPAT.CheckMirrorService)(this)).Debug_MarkPaymentVoidedAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.SoapHttp_CheckMirrorService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.SoapHttp_CheckMirrorService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:8083/checkmirror/pos");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return CheckMirrorServiceClient.GetBindingForEndpoint(EndpointConfiguration.SoapHttp_CheckMirrorService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return CheckMirrorServiceClient.GetEndpointAddress(EndpointConfiguration.SoapHttp_CheckMirrorService);
        }
        
        public enum EndpointConfiguration {
            
            SoapHttp_CheckMirrorService,
        }
    }
}
