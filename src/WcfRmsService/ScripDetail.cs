/*
 * Carries one scrip record between the service and its callers as a WCF data contract in the
 * WcfRmsService schema namespace. Each private field backs exactly one public property, and each
 * of those properties except ExtensionData is a DataMember, so the serializer reads and writes the
 * value under the property's name. The getters and setters only pass values through: nothing is
 * validated or derived, and whatever a message carries is stored as is. Members that a message
 * lacks keep their defaults, and members the contract does not know are kept in ExtensionData.
 */
namespace WcfRmsService {
    using System.Runtime.Serialization;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ScripDetail", Namespace="http://schemas.datacontract.org/2004/07/WcfRmsService")]
    public partial class ScripDetail : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Holds the unknown elements of an incoming message so that they are written back out when
        /// the object is serialized again.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Value-type fields stay 0 when the matching member is absent from the message.
        /// </summary>
        private int AssetTokenField;
        
        /// <summary>
        /// If the message has no expiry member, this stays at DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime ExpiryDateField;
        
        /// <summary>
        /// String fields stay null when their member is absent, so callers must allow for null.
        /// </summary>
        private string ISINField;
        
        private string ISINNameField;
        
        private string InstrumentTypeField;
        
        private double LTPField;
        
        private string OptionTypeField;
        
        private string SeriesField;
        
        private double StrikePriceField;
        
        private string SymbolField;
        
        private int TokenNoField;
        
        /// <summary>
        /// Required by IExtensibleDataObject; no DataMember attribute, so it is not sent as a
        /// member of its own.
        /// </summary>
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// With no Order given, the serializer writes the members in alphabetical order, which
        /// matches the order they are declared here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AssetToken {
            get {
                return this.AssetTokenField;
            }
            set {
                this.AssetTokenField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExpiryDate {
            get {
                return this.ExpiryDateField;
            }
            set {
                this.ExpiryDateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ISIN {
            get {
                return this.ISINField;
            }
            set {
                this.ISINField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ISINName {
            get {
                return this.ISINNameField;
            }
            set {
                this.ISINNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InstrumentType {
            get {
                return this.InstrumentTypeField;
            }
            set {
                this.InstrumentTypeField = value;
            }
        }
        
        /// <summary>
        /// Plain double with no rounding or range check; negative or NaN values pass through
        /// unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double LTP {
            get {
                return this.LTPField;
            }
            set {
                this.LTPField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionType {
            get {
                return this.OptionTypeField;
            }
            set {
                this.OptionTypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Series {
            get {
                return this.SeriesField;
            }
            set {
                this.SeriesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double StrikePrice {
            get {
                return this.StrikePriceField;
            }
            set {
                this.StrikePriceField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Symbol {
            get {
                return this.SymbolField;
            }
            set {
                this.SymbolField = value;
            }
        }
        
        /// <summary>
        /// No uniqueness is enforced between TokenNo and AssetToken; each is simply copied to and
        /// from the message.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TokenNo {
            get {
                return this.TokenNoField;
            }
            set {
                this.TokenNoField = value;
            }
        }
    }
}
