namespace WCFServiceSample.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SMSDirectionType", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Domain.Enums")]
    public enum SMSDirectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        In = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Out = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Schedule = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Usance = 4,
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SMSLang", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Common.Enums")]
    public enum SMSLang : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FA = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EN = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/Message/2012/02/MessageContracts", IsNullable=false)]
    public partial class MessageInfo {
        
        private string fromNumberField;
        
        private string toNumberField;
        
        private string messageContentField;
        
        private string persianDateTimeField;
        
        private string miladiDateTimeField;
        
        private int idField;
        
        private long recIdField;
        
        private byte statusField;
        
        private SMSDirectionType directionField;
        
        private SMSLang langField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0, IsNullable=true)]
        public string FromNumber {
            get {
                return this.fromNumberField;
            }
            set {
                this.fromNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1, IsNullable=true)]
        public string ToNumber {
            get {
                return this.toNumberField;
            }
            set {
                this.toNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2, IsNullable=true)]
        public string MessageContent {
            get {
                return this.messageContentField;
            }
            set {
                this.messageContentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3, IsNullable=true)]
        public string PersianDateTime {
            get {
                return this.persianDateTimeField;
            }
            set {
                this.persianDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4, IsNullable=true)]
        public string MiladiDateTime {
            get {
                return this.miladiDateTimeField;
            }
            set {
                this.miladiDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long RecId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public byte Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public SMSDirectionType Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public SMSLang Lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SMSStatus", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Domain.Enums")]
    public enum SMSStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sending = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotApproved = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoCredit = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSent = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitForSend = 10,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.ISendService")]
    public interface ISendService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendSMS", ReplyAction="http://tempuri.org/ISendService/SendSMSResponse")]
        int SendSMS(string userName, string password, string fromNumber, string[] toNumbers, string messageContent, bool isFlash, ref long[] recId, ref byte[] status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetCredit", ReplyAction="http://tempuri.org/ISendService/GetCreditResponse")]
        decimal GetCredit(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDeilvery", ReplyAction="http://tempuri.org/ISendService/GetDeilveryResponse")]
        int GetDeilvery(string userName, string password, long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetMessages", ReplyAction="http://tempuri.org/ISendService/GetMessagesResponse")]
        WCFServiceSample.ServiceReference1.MessageInfo[] GetMessages(string userName, string password, int messageType, string[] fromNumbers, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetInboxCount", ReplyAction="http://tempuri.org/ISendService/GetInboxCountResponse")]
        int GetInboxCount(string userName, string password, bool isRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendBatchSms", ReplyAction="http://tempuri.org/ISendService/SendBatchSmsResponse")]
        int SendBatchSms(out int batchSmsId, string userName, string password, string fromNumber, string[] toNumbers, string messageContent, bool isFlash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetBatchDelivery", ReplyAction="http://tempuri.org/ISendService/GetBatchDeliveryResponse")]
        int GetBatchDelivery(out string[] numbers, out int[] deliveryStatus, string userName, string password, int batchSmsId, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetSenderNumbers", ReplyAction="http://tempuri.org/ISendService/GetSenderNumbersResponse")]
        string GetSenderNumbers(string userName, string password);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SendServiceClient : System.ServiceModel.ClientBase<WCFServiceSample.ServiceReference1.ISendService> {
        
        public SendServiceClient() {
            // Under Mono, the panel's reply is now and then lost when it follows a "100 Continue" or
            // comes on a kept-alive connection: each call sends at once, on a new connection.
            System.Net.ServicePointManager.FindServicePoint(this.Endpoint.Address.Uri).Expect100Continue = false;
            System.ServiceModel.Channels.CustomBinding binding = new System.ServiceModel.Channels.CustomBinding(this.Endpoint.Binding);
            binding.Elements.Find<System.ServiceModel.Channels.HttpTransportBindingElement>().KeepAliveEnabled = false;
            this.Endpoint.Binding = binding;
        }
        
        public int SendSMS(string userName, string password, string fromNumber, string[] toNumbers, string messageContent, bool isFlash, ref long[] recId, ref byte[] status) {
            return base.Channel.SendSMS(userName, password, fromNumber, toNumbers, messageContent, isFlash, ref recId, ref status);
        }
        
        public WCFServiceSample.ServiceReference1.MessageInfo[] GetMessages(string userName, string password, int messageType, string[] fromNumbers, int index, int count) {
            return base.Channel.GetMessages(userName, password, messageType, fromNumbers, index, count);
        }
    }
}
