namespace ProductLicensing
{
    using Newtonsoft.Json;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// ProductLicense.
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "ProductLicense", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    [Serializable]
    internal class ProductLicense : IExtensibleDataObject, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Gets or sets the hardware id.
        /// </summary>
        public string HardwareID { get; set; }

        public string Edition
        {
            get;
            set;
        }

        /// <summary>
        /// Deserializes the license.
        /// </summary>
        /// <param name="licenserAsString">The license as string.</param>
        /// <returns>Parsed license.</returns>
        public static ProductLicense FromJson(string licenserAsString)
        {
            return JsonConvert.DeserializeObject<ProductLicense>(licenserAsString);
        }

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
        /// Gets or sets the last modified date.
        /// </summary>
        [DataMember]
        internal DateTime LastModifiedDate
        {
            get
            {
                return this.LastModifiedDateField;
            }
            set
            {
                if ((this.LastModifiedDateField.Equals(value) != true))
                {
                    this.LastModifiedDateField = value;
                    this.RaisePropertyChanged("LastModifiedDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the license data.
        /// </summary>
        [DataMember]
        internal byte[] LicenseData
        {
            get
            {
                return this.LicenseDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LicenseDataField, value) != true))
                {
                    this.LicenseDataField = value;
                    this.RaisePropertyChanged("LicenseData");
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
                if ((object.ReferenceEquals(this.LicenseNumberField, value) != true))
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
                if ((object.ReferenceEquals(this.ProductField, value) != true))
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
                if ((object.ReferenceEquals(this.VersionField, value) != true))
                {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Property change event.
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
            if ((this.PropertyChanged != null))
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
        /// LastModifiedDateField field
        /// </summary>
        [OptionalField()]
        private DateTime LastModifiedDateField;

        /// <summary>
        /// LicenseDataField field
        /// </summary>
        [OptionalField()]
        private byte[] LicenseDataField;

        /// <summary>
        /// LicenseNumberField field
        /// </summary>
        [OptionalField()]
        private string LicenseNumberField;

        /// <summary>
        /// ProductField field
        /// </summary>
        [OptionalField()]
        private string ProductField;

        /// <summary>
        /// VersionField field
        /// </summary>
        [OptionalField()]
        private Version VersionField;
        #endregion
    }
}
