namespace Devart.LicensingService
{
    using Devart.Shell;                   
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// LicenseDeactivationRequest.
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "LicenseDeactivationRequest", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    [Serializable]
    internal class LicenseDeactivationRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        #region Constructors
       
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseDeactivationRequest" /> class.
        /// </summary>
        /// <param name="productInfo">The product info.</param>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="activationKey">The activation key.</param>
        public LicenseDeactivationRequest(IProductInfo productInfo, string licenseNumber, string hardwareId, string activationKey)
        {
            this.ProductInfo = productInfo;
            this.LicenseNumber = licenseNumber;
            this.ActivationKey = activationKey;
            this.HardwareId = hardwareId;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Product info.
        /// </summary>
        internal IProductInfo ProductInfo { get; }

        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Gets or sets the activation key.
        /// </summary>
        [DataMember]
        internal string ActivationKey
        {
            get
            {
                return this.ActivationKeyField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ActivationKeyField, value))
                {
                    this.ActivationKeyField = value;
                    this.RaisePropertyChanged("ActivationKey");
                }
            }
        }

        /// <summary>
        /// Gets or sets the hardware id.
        /// </summary>
        [DataMember]
        internal string HardwareId
        {
            get
            {
                return this.HardwareIdField;
            }
            set
            {
                if (!object.ReferenceEquals(this.HardwareIdField, value))
                {
                    this.HardwareIdField = value;
                    this.RaisePropertyChanged("HardwareId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the license number.
        /// </summary>
        [DataMember]
        internal string LicenseNumber
        {
            get
            {
                return this.LicenseNumberField;
            }
            set
            {
                if (!object.ReferenceEquals(this.LicenseNumberField, value))
                {
                    this.LicenseNumberField = value;
                    this.RaisePropertyChanged("LicenseNumber");
                }
            }
        }
        #endregion


        #region Events
       
        /// <summary>
        /// ProperyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        #region Method members

        /// <summary>
        /// RaisePropertyChanged.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        #region Fields

        /// <summary>
        /// Extension data field
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        /// <summary>
        /// ActivationKeyField field
        /// </summary>
        [OptionalField]
        private string ActivationKeyField;

        /// <summary>
        /// HardwareIdField field
        /// </summary>
        [OptionalField]
        private string HardwareIdField;

        /// <summary>
        /// LicenseNumberField field
        /// </summary>
        [OptionalField]
        private string LicenseNumberField;
        #endregion
    }
}
