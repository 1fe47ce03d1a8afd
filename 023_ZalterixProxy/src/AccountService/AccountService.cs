namespace Zalterix.Proxy.AccountService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    internal struct Color : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private short knownColorField;
        
        private string nameField;
        
        private short stateField;
        
        private long valueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal short knownColor {
            get {
                return this.knownColorField;
            }
            set {
                if ((this.knownColorField.Equals(value) != true)) {
                    this.knownColorField = value;
                    this.RaisePropertyChanged("knownColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal short state {
            get {
                return this.stateField;
            }
            set {
                if ((this.stateField.Equals(value) != true)) {
                    this.stateField = value;
                    this.RaisePropertyChanged("state");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal long value {
            get {
                return this.valueField;
            }
            set {
                if ((this.valueField.Equals(value) != true)) {
                    this.valueField = value;
                    this.RaisePropertyChanged("value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class AccountServiceClient : System.ServiceModel.ClientBase<IAccountService>, IAccountService {
        
        public AccountServiceClient() {
        }
        
        public AccountServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AccountServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Account myAccount) {
            return base.Channel.Add(myChromaQa, myAccount);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int accountId) {
            base.Channel.Delete(myChromaQa, accountId);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Account myAccount) {
            base.Channel.Update(myChromaQa, myAccount);
        }
        
        public Zalterix.Object.Account Select(Zalterix.Object.ChromaQA myChromaQa, int accountId) {
            return base.Channel.Select(myChromaQa, accountId);
        }
        
        public Zalterix.Object.Account[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.AdminSettings SelectAdminSettings(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAdminSettings(myChromaQa);
        }
        
        public int Verify(Zalterix.Object.ChromaQA myChromaQa, string accountGuid) {
            return base.Channel.Verify(myChromaQa, accountGuid);
        }
        
        public void DeleteDeviceCalibration(Zalterix.Object.ChromaQA myChromaQa, string serialNumber) {
            base.Channel.DeleteDeviceCalibration(myChromaQa, serialNumber);
        }
        
        public void DeleteDeviceCalibrationById(Zalterix.Object.ChromaQA myChromaQa, int id) {
            base.Channel.DeleteDeviceCalibrationById(myChromaQa, id);
        }
        
        public void SaveDeviceCalibration(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeviceCalibration deviceCalibration) {
            base.Channel.SaveDeviceCalibration(myChromaQa, deviceCalibration);
        }
        
        public Zalterix.Object.DeviceCalibration SelectDeviceCalibration(Zalterix.Object.ChromaQA myChromaQa, string serialNum) {
            return base.Channel.SelectDeviceCalibration(myChromaQa, serialNum);
        }
        
        public int SaveSpectroCheck(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeviceCalibration deviceCalibration) {
            return base.Channel.SaveSpectroCheck(myChromaQa, deviceCalibration);
        }
        
        public Zalterix.Object.DeviceCalibration[] SelectAllSpectroCheck(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllSpectroCheck(myChromaQa);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivation(string machineToken, string productKey, string databaseId) {
            return base.Channel.GetAccountActivation(machineToken, productKey, databaseId);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByDbId(string dbId, string machineToken) {
            return base.Channel.GetAccountActivationByDbId(dbId, machineToken);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByProdId(string machineToken, string productKey, int productId) {
            return base.Channel.GetAccountActivationByProdId(machineToken, productKey, productId);
        }
        
        public void RecordAccountActivationActivity(Zalterix.ProductRegistration.Data.ProductAccountInfo pai) {
            base.Channel.RecordAccountActivationActivity(pai);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByDbIdProdId(string dbId, string machineToken, int productId) {
            return base.Channel.GetAccountActivationByDbIdProdId(dbId, machineToken, productId);
        }
        
        public Zalterix.ProductRegistration.Data.AccountActivity[] AccountActivitySelectLastCountByProdKey(string productKey, int count) {
            return base.Channel.AccountActivitySelectLastCountByProdKey(productKey, count);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo ActivateMachine(string machineToken, string computerName, string computerDomainName, string productKey) {
            return base.Channel.ActivateMachine(machineToken, computerName, computerDomainName, productKey);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo ActivateMachineProdId(string machineToken, string computerName, string computerDomainName, string productKey, int productId) {
            return base.Channel.ActivateMachineProdId(machineToken, computerName, computerDomainName, productKey, productId);
        }
        
        public int SaveAccountActivation(Zalterix.ProductRegistration.Data.ProductAccountInfo pai) {
            return base.Channel.SaveAccountActivation(pai);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo DeactivateMachine(string machineToken, string productKey) {
            return base.Channel.DeactivateMachine(machineToken, productKey);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccountInfo DeactivateMachineByProdKey(string machineToken, string productKey, int prodId) {
            return base.Channel.DeactivateMachineByProdKey(machineToken, productKey, prodId);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccount SelectProductAccountByDbId(string dbId) {
            return base.Channel.SelectProductAccountByDbId(dbId);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccount SelectProductAccountByProdKey(string productKey) {
            return base.Channel.SelectProductAccountByProdKey(productKey);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccount[] SelectAllProductAccountByDbId(string dbId) {
            return base.Channel.SelectAllProductAccountByDbId(dbId);
        }
        
        public Zalterix.ProductRegistration.Data.ProductAccount[] SelectFilterByProductId(int prodId, string search) {
            return base.Channel.SelectFilterByProductId(prodId, search);
        }
        
        public void AddScriptRunStatus(string step, string note) {
            base.Channel.AddScriptRunStatus(step, note);
        }
        
        public Zalterix.Object.PantoneLiveLicense[] SelectPantoneLiveLicenseAll() {
            return base.Channel.SelectPantoneLiveLicenseAll();
        }
        
        public Zalterix.Object.PantoneLiveLicense SelectPantoneLiveLicenseById(int id) {
            return base.Channel.SelectPantoneLiveLicenseById(id);
        }
        
        public Zalterix.Object.PantoneLiveLicense SelectPantoneLiveLicenseByUserId(int userId) {
            return base.Channel.SelectPantoneLiveLicenseByUserId(userId);
        }
        
        public int SavePantoneLiveLicense(Zalterix.Object.PantoneLiveLicense pantoneLiveLicense) {
            return base.Channel.SavePantoneLiveLicense(pantoneLiveLicense);
        }
        
        public void DeletePantoneLiveLicense(int id) {
            base.Channel.DeletePantoneLiveLicense(id);
        }
        
        public string ActivateAutoAgent(Zalterix.Object.ChromaQA myChromaQa, string machineToken, string machineName) {
            return base.Channel.ActivateAutoAgent(myChromaQa, machineToken, machineName);
        }
        
        public void DeactivateAutoAgent(Zalterix.Object.ChromaQA myChromaQa, string machineToken) {
            base.Channel.DeactivateAutoAgent(myChromaQa, machineToken);
        }
    }
}
