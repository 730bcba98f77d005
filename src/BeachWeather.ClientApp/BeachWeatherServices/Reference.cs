namespace BeachWeather.ClientApp.BeachWeatherServices {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Place", Namespace="http://schemas.datacontract.org/2004/07/BeachWeather.WCFServices.DataEntities")]
    public class Place : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string CountryField;
        
        private int IDField;
        
        private int IDGuruField;
        
        private double LatitudeField;
        
        private double LongitudeField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDGuru {
            get {
                return this.IDGuruField;
            }
            set {
                if ((this.IDGuruField.Equals(value) != true)) {
                    this.IDGuruField = value;
                    this.RaisePropertyChanged("IDGuru");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Beach", Namespace="http://schemas.datacontract.org/2004/07/BeachWeather.WCFServices.DataEntities")]
    public class Beach : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string CountryField;
        
        private string DateField;
        
        private double DirecaoVentoField;
        
        private int IDField;
        
        private string NameField;
        
        private double NebulosidadeField;
        
        private double OndulacaoField;
        
        private string PlaceTypeField;
        
        private double PrecipitacaoField;
        
        private double RajadasField;
        
        private double TemperaturaMaxField;
        
        private double TemperaturaMinField;
        
        private double VentoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Date {
            get {
                return this.DateField;
            }
            set {
                if ((object.ReferenceEquals(this.DateField, value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DirecaoVento {
            get {
                return this.DirecaoVentoField;
            }
            set {
                if ((this.DirecaoVentoField.Equals(value) != true)) {
                    this.DirecaoVentoField = value;
                    this.RaisePropertyChanged("DirecaoVento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Nebulosidade {
            get {
                return this.NebulosidadeField;
            }
            set {
                if ((this.NebulosidadeField.Equals(value) != true)) {
                    this.NebulosidadeField = value;
                    this.RaisePropertyChanged("Nebulosidade");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Ondulacao {
            get {
                return this.OndulacaoField;
            }
            set {
                if ((this.OndulacaoField.Equals(value) != true)) {
                    this.OndulacaoField = value;
                    this.RaisePropertyChanged("Ondulacao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlaceType {
            get {
                return this.PlaceTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PlaceTypeField, value) != true)) {
                    this.PlaceTypeField = value;
                    this.RaisePropertyChanged("PlaceType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Precipitacao {
            get {
                return this.PrecipitacaoField;
            }
            set {
                if ((this.PrecipitacaoField.Equals(value) != true)) {
                    this.PrecipitacaoField = value;
                    this.RaisePropertyChanged("Precipitacao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Rajadas {
            get {
                return this.RajadasField;
            }
            set {
                if ((this.RajadasField.Equals(value) != true)) {
                    this.RajadasField = value;
                    this.RaisePropertyChanged("Rajadas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TemperaturaMax {
            get {
                return this.TemperaturaMaxField;
            }
            set {
                if ((this.TemperaturaMaxField.Equals(value) != true)) {
                    this.TemperaturaMaxField = value;
                    this.RaisePropertyChanged("TemperaturaMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TemperaturaMin {
            get {
                return this.TemperaturaMinField;
            }
            set {
                if ((this.TemperaturaMinField.Equals(value) != true)) {
                    this.TemperaturaMinField = value;
                    this.RaisePropertyChanged("TemperaturaMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Vento {
            get {
                return this.VentoField;
            }
            set {
                if ((this.VentoField.Equals(value) != true)) {
                    this.VentoField = value;
                    this.RaisePropertyChanged("Vento");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace BeachWeather.ClientApp.BeachWeatherServices {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetBeachesByNameCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBeachesByNameCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public global::System.Collections.Generic.List<Place> Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((global::System.Collections.Generic.List<Place>)(this.results[0]));
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetBeachByIDCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBeachByIDCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Beach Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Beach)(this.results[0]));
            }
        }
    }
}
