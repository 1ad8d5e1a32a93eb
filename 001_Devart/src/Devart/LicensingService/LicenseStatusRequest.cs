namespace Devart.LicensingService
{
    using Devart.Shell;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// LicenseStatusRequest.
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "LicenseStatusRequest", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    [Serializable]
    internal class LicenseStatusRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        #region Constructors
       
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseStatusRequest"/> class.
        /// </summary>
        /// <param name="productInfo">The product info.</param>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="hardwareId">The hardware id.</param>
        public LicenseStatusRequest(IProductInfo productInfo, string licenseNumber, string hardwareId)
        {
            this.ProductInfo = productInfo;
            this.HardwareId = hardwareId;
            this.LicenseNumber = licenseNumber;
            this.Product = productInfo.GetString("SiteCode");
            this.Version = new Version(productInfo.Version.Major, productInfo.Version.Minor, productInfo.Version.Build, 0);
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
        /// Gets or sets the edition.
        /// </summary>
        [DataMember]
        internal string Edition
        {
            get
            {
                return this.EditionField;
            }
            set
            {
                if (!object.ReferenceEquals(this.EditionField, value))
                {
                    this.EditionField = value;
                    this.RaisePropertyChanged("Edition");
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

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        [DataMember]
        internal string Product
        {
            get
            {
                return this.ProductField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ProductField, value))
                {
                    this.ProductField = value;
                    this.RaisePropertyChanged("Product");
                }
            }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        [DataMember]
        internal Version Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VersionField, value))
                {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        #endregion


        #region Events
       
        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region Method members
       
        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">The propertyName.</param>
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
        /// EditionField field
        /// </summary>
        [OptionalField]
        private string EditionField;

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

        /// <summary>
        /// ProductField field
        /// </summary>
        [OptionalField]
        private string ProductField;

        /// <summary>
        /// VersionField field
        /// </summary>
        [OptionalField]
        private Version VersionField;
        #endregion
    }
}
