namespace Zalterix.Proxy.InkCorrectionService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class InkCorrectionServiceClient : System.ServiceModel.ClientBase<IInkCorrectionService>, IInkCorrectionService {
        
        public InkCorrectionServiceClient() {
        }
        
        public InkCorrectionServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InkCorrectionServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InkCorrectionServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InkCorrectionServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Zalterix.Object.SmartInk.SmartInkResponse RunSmartInk(Zalterix.Object.SmartInk.SmartInkRequest smartInkRequest) {
            return base.Channel.RunSmartInk(smartInkRequest);
        }
        
        public Zalterix.Object.SmartInk.SmartInkColorantValidationResponse ValidateColorants(Zalterix.Object.SmartInk.SmartInkColorantValidationRequest smartInkColorantValidationRequest) {
            return base.Channel.ValidateColorants(smartInkColorantValidationRequest);
        }
        
        public Zalterix.Object.SmartInk.SpectralEstimationResponse EstimateSpectral(Zalterix.Object.SmartInk.SpectralEstimationRequest spectralEstimationRequest) {
            return base.Channel.EstimateSpectral(spectralEstimationRequest);
        }
        
        public void Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.InkCorrection[] inkCorrs) {
            base.Channel.Add(myChromaQa, inkCorrs);
        }
        
        public void DeleteForBook(Zalterix.Object.ChromaQA myChromaQa, int bookId) {
            base.Channel.DeleteForBook(myChromaQa, bookId);
        }
        
        public void DeleteForJob(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            base.Channel.DeleteForJob(myChromaQa, jobId);
        }
        
        public void UpdateForBook(Zalterix.Object.ChromaQA myChromaQa, int bookId, Zalterix.Object.InkCorrection[] inkCorrs) {
            base.Channel.UpdateForBook(myChromaQa, bookId, inkCorrs);
        }
        
        public void UpdateForJob(Zalterix.Object.ChromaQA myChromaQa, int jobId, Zalterix.Object.InkCorrection[] inkCorrs) {
            base.Channel.UpdateForJob(myChromaQa, jobId, inkCorrs);
        }
        
        public Zalterix.Object.InkCorrection[] SelectForStandards(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectForStandards(myChromaQa);
        }
        
        public Zalterix.Object.InkCorrection[] SelectForBook(Zalterix.Object.ChromaQA myChromaQa, int bookId) {
            return base.Channel.SelectForBook(myChromaQa, bookId);
        }
        
        public Zalterix.Object.InkCorrection[] SelectForJob(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            return base.Channel.SelectForJob(myChromaQa, jobId);
        }
    }
}

namespace Zalterix.Proxy.GroupService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class GroupServiceClient : System.ServiceModel.ClientBase<IGroupService>, IGroupService {
        
        public GroupServiceClient() {
        }
        
        public GroupServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GroupServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GroupServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GroupServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Group myGroup) {
            base.Channel.Add(myChromaQa, myGroup);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Group myGroup) {
            base.Channel.Update(myChromaQa, myGroup);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int groupId) {
            base.Channel.Delete(myChromaQa, groupId);
        }
        
        public Zalterix.Object.Group Select(Zalterix.Object.ChromaQA myChromaQa, int groupId) {
            return base.Channel.Select(myChromaQa, groupId);
        }
        
        public Zalterix.Object.Group[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
    }
}

namespace Zalterix.Proxy.GlobalToleranceService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class GlobalToleranceServiceClient : System.ServiceModel.ClientBase<IGlobalToleranceService>, IGlobalToleranceService {
        
        public GlobalToleranceServiceClient() {
        }
        
        public GlobalToleranceServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GlobalToleranceServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GlobalToleranceServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GlobalToleranceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.GlobalTolerance myTolerance) {
            base.Channel.Update(myChromaQa, myTolerance);
        }
        
        public Zalterix.Object.GlobalTolerance Select(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.Select(myChromaQa);
        }
        
        public Zalterix.Object.GlobalTolerance SelectDefault(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectDefault(myChromaQa);
        }
    }
}

namespace Zalterix.Proxy.GlobalPreferenceService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class GlobalPreferenceServiceClient : System.ServiceModel.ClientBase<IGlobalPreferenceService>, IGlobalPreferenceService {
        
        public GlobalPreferenceServiceClient() {
        }
        
        public GlobalPreferenceServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GlobalPreferenceServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GlobalPreferenceServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GlobalPreferenceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.GlobalPreference myGlobalPreference) {
            base.Channel.Update(myChromaQa, myGlobalPreference);
        }
        
        public void UpdateAccountPreferences(Zalterix.Object.ChromaQA myChromaQa, string accountPreferences) {
            base.Channel.UpdateAccountPreferences(myChromaQa, accountPreferences);
        }
        
        public Zalterix.Object.GlobalPreference Select(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.Select(myChromaQa);
        }
        
        public Zalterix.Object.GlobalPreference SelectDefault(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectDefault(myChromaQa);
        }
        
        public void UpdateProcessDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeltaEFormulaInfo myDeltEFormulaInfo) {
            base.Channel.UpdateProcessDeltaEFormula(myChromaQa, myDeltEFormulaInfo);
        }
        
        public void UpdateSpotDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeltaEFormulaInfo myDeltEFormulaInfo) {
            base.Channel.UpdateSpotDeltaEFormula(myChromaQa, myDeltEFormulaInfo);
        }
        
        public void UpdateG7DeltaEFormula(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeltaEFormulaInfo myDeltEFormulaInfo) {
            base.Channel.UpdateG7DeltaEFormula(myChromaQa, myDeltEFormulaInfo);
        }
        
        public Zalterix.Object.DeltaEFormulaInfo SelectProcessDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectProcessDeltaEFormula(myChromaQa);
        }
        
        public Zalterix.Object.DeltaEFormulaInfo SelectSpotDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectSpotDeltaEFormula(myChromaQa);
        }
        
        public Zalterix.Object.DeltaEFormulaInfo SelectG7DeltaEFormula(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectG7DeltaEFormula(myChromaQa);
        }
    }
}

namespace Zalterix.Proxy.FieldTypeService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class FieldTypeServiceClient : System.ServiceModel.ClientBase<IFieldTypeService>, IFieldTypeService {
        
        public FieldTypeServiceClient() {
        }
        
        public FieldTypeServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FieldTypeServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FieldTypeServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FieldTypeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.FieldType myCustomJobField) {
            base.Channel.Update(myChromaQa, myCustomJobField);
        }
        
        public void UpdatePositions(Zalterix.Object.ChromaQA myChromaQa, string xml) {
            base.Channel.UpdatePositions(myChromaQa, xml);
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.FieldType myCustomJobField) {
            return base.Channel.Add(myChromaQa, myCustomJobField);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int customJobFieldId) {
            base.Channel.Delete(myChromaQa, customJobFieldId);
        }
        
        public Zalterix.Object.FieldType[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.FieldType[] SelectAllColorFields(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllColorFields(myChromaQa);
        }
        
        public Zalterix.Object.FieldType Select(Zalterix.Object.ChromaQA myChromaQa, int customJobFieldId) {
            return base.Channel.Select(myChromaQa, customJobFieldId);
        }
        
        public Zalterix.Object.JobCustomFieldData SelectJobCustomFieldData(Zalterix.Object.ChromaQA myChromaQa, bool getValues, int jobId) {
            return base.Channel.SelectJobCustomFieldData(myChromaQa, getValues, jobId);
        }
        
        public int AddJobCustomFieldMap(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldMap jcfm) {
            return base.Channel.AddJobCustomFieldMap(myChromaQa, jcfm);
        }
        
        public void UpdateJobCustomFieldMap(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldMap jcfm) {
            base.Channel.UpdateJobCustomFieldMap(myChromaQa, jcfm);
        }
        
        public int AddJobCustomFieldValue(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldValue jcfv) {
            return base.Channel.AddJobCustomFieldValue(myChromaQa, jcfv);
        }
        
        public void UpdateJobCustomFieldValue(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldValue jcfv) {
            base.Channel.UpdateJobCustomFieldValue(myChromaQa, jcfv);
        }
        
        public void DeleteJobCustomFieldJob(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            base.Channel.DeleteJobCustomFieldJob(myChromaQa, jobId);
        }
    }
}

namespace Zalterix.Proxy.ColorLibraryService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    [System.SerializableAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ColorLibraryServiceClient : System.ServiceModel.ClientBase<IColorLibraryService>, IColorLibraryService {
        
        public ColorLibraryServiceClient() {
        }
        
        public ColorLibraryServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ColorLibraryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ColorLibraryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ColorLibraryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorLibrary myColorLibrary) {
            return base.Channel.Add(myChromaQa, myColorLibrary);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId) {
            base.Channel.Delete(myChromaQa, colorLibraryId);
        }
        
        public string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId, Zalterix.Object.LockProperty options) {
            return base.Channel.LockedBy(myChromaQa, colorLibraryId, options);
        }
        
        public Zalterix.Object.ColorLibrary Select(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId) {
            return base.Channel.Select(myChromaQa, colorLibraryId);
        }
        
        public Zalterix.Object.ColorLibrary SelectPantoneLiveLib(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectPantoneLiveLib(myChromaQa);
        }
        
        public Zalterix.Object.ColorLibrary[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public string SelectAllXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllXml(myChromaQa);
        }
        
        public Zalterix.Object.ColorLibrary[] SelectAllTobooks(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllTobooks(myChromaQa);
        }
        
        public string SelectAllTobooksXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllTobooksXml(myChromaQa);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorLibrary myColorLibrary) {
            base.Channel.Update(myChromaQa, myColorLibrary);
        }
    }
}

namespace Zalterix.Proxy.ColorBookService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    [System.SerializableAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ColorBookServiceClient : System.ServiceModel.ClientBase<IColorBookService>, IColorBookService {
        
        public ColorBookServiceClient() {
        }
        
        public ColorBookServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ColorBookServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ColorBookServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ColorBookServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int AddToColorLibrary(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook, int colorLibraryId) {
            return base.Channel.AddToColorLibrary(myChromaQa, myColorBook, colorLibraryId);
        }
        
        public string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, Zalterix.Object.LockProperty options) {
            return base.Channel.LockedBy(myChromaQa, colorBookId, options);
        }
        
        public bool LockWhenAvailable(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, int timeoutSecs) {
            return base.Channel.LockWhenAvailable(myChromaQa, colorBookId, timeoutSecs);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int colorBookId) {
            base.Channel.Delete(myChromaQa, colorBookId);
        }
        
        public Zalterix.Object.ColorBook Select(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, bool toBook) {
            return base.Channel.Select(myChromaQa, colorBookId, toBook);
        }
        
        public string SelectXml(Zalterix.Object.ChromaQA myChromaQa, int colorBookId) {
            return base.Channel.SelectXml(myChromaQa, colorBookId);
        }
        
        public Zalterix.Object.ColorBook SelectLite(Zalterix.Object.ChromaQA myChromaQa, int colorBookId) {
            return base.Channel.SelectLite(myChromaQa, colorBookId);
        }
        
        public string SelectLiteXml(Zalterix.Object.ChromaQA myChromaQa, int colorBookId) {
            return base.Channel.SelectLiteXml(myChromaQa, colorBookId);
        }
        
        public Zalterix.Object.ColorBook[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.ColorBook[] SelectColorantSets(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectColorantSets(myChromaQa);
        }
        
        public Zalterix.Object.MainColor[] SelectAllColors(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllColors(myChromaQa);
        }
        
        public string SelectAllColorsAsCompressedXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllColorsAsCompressedXml(myChromaQa);
        }
        
        public byte[] SelectAllColorsAsCompressedDataSet(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllColorsAsCompressedDataSet(myChromaQa);
        }
        
        public string SelectAllXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllXml(myChromaQa);
        }
        
        public Zalterix.Object.ColorBook[] SelectByColorLibraryId(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId) {
            return base.Channel.SelectByColorLibraryId(myChromaQa, colorLibraryId);
        }
        
        public string SelectUtcClientLastModified(Zalterix.Object.ChromaQA myChromaQa, int colorBookId) {
            return base.Channel.SelectUtcClientLastModified(myChromaQa, colorBookId);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook) {
            base.Channel.Update(myChromaQa, myColorBook);
        }
        
        public void UpdateXml(Zalterix.Object.ChromaQA myChromaQa, string cbDcprs) {
            base.Channel.UpdateXml(myChromaQa, cbDcprs);
        }
        
        public void UpdateColorBookXml(Zalterix.Object.ChromaQA myChromaQa, string cbDcprs) {
            base.Channel.UpdateColorBookXml(myChromaQa, cbDcprs);
        }
        
        public void UpdateName(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, string name, System.DateTime clientLastModified) {
            base.Channel.UpdateName(myChromaQa, colorBookId, name, clientLastModified);
        }
        
        public void RemoveColorBookColors(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook) {
            base.Channel.RemoveColorBookColors(myChromaQa, myColorBook);
        }
        
        public void UpdateColorsBatch(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook) {
            base.Channel.UpdateColorsBatch(myChromaQa, myColorBook);
        }
        
        public void UpdateEmptyBook(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook) {
            base.Channel.UpdateEmptyBook(myChromaQa, myColorBook);
        }
        
        public void AddColors(Zalterix.Object.ChromaQA myChromaQa, string compressedXml) {
            base.Channel.AddColors(myChromaQa, compressedXml);
        }
    }
}

namespace Zalterix.Proxy.ColorBarService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    [System.SerializableAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ColorBarServiceClient : System.ServiceModel.ClientBase<IColorBarService>, IColorBarService {
        
        public ColorBarServiceClient() {
        }
        
        public ColorBarServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ColorBarServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ColorBarServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ColorBarServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBar myColorBar) {
            return base.Channel.Add(myChromaQa, myColorBar);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBar myColorBar) {
            base.Channel.Update(myChromaQa, myColorBar);
        }
        
        public string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int colorBarId, Zalterix.Object.LockProperty options) {
            return base.Channel.LockedBy(myChromaQa, colorBarId, options);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int colorBarId) {
            base.Channel.Delete(myChromaQa, colorBarId);
        }
        
        public int GetJobCount(Zalterix.Object.ChromaQA myChromaQa, int colorBarId) {
            return base.Channel.GetJobCount(myChromaQa, colorBarId);
        }
        
        public Zalterix.Object.ColorBar Select(Zalterix.Object.ChromaQA myChromaQa, int colorBarId) {
            return base.Channel.Select(myChromaQa, colorBarId);
        }
        
        public string SelectXml(Zalterix.Object.ChromaQA myChromaQa, int colorBarId) {
            return base.Channel.SelectXml(myChromaQa, colorBarId);
        }
        
        public string SelectAllXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllXml(myChromaQa);
        }
        
        public Zalterix.Object.ColorBar[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.ColorBar[] SelectAllLite(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllLite(myChromaQa);
        }
        
        public string SelectAllLiteXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllLiteXml(myChromaQa);
        }
    }
}
