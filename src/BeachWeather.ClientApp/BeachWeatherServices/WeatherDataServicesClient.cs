namespace BeachWeather.ClientApp.BeachWeatherServices {
    using System;
    using System.Linq;
    using System.Xml.Linq;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WeatherDataServicesClient : System.ServiceModel.ClientBase<BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices>, BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices {
        
        public WeatherDataServicesClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), GetDefaultEndpoint()) {
        }
        
        public event System.EventHandler<GetBeachesByNameCompletedEventArgs> GetBeachesByNameCompleted;
        
        public event System.EventHandler<GetBeachByIDCompletedEventArgs> GetBeachByIDCompleted;
        
        // The endpoint of ServiceReferences.ClientConfig, the phone's own file for it, copied beside the app's assembly.
        private static System.ServiceModel.EndpointAddress GetDefaultEndpoint() {
            XDocument config = XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "ServiceReferences.ClientConfig"));
            return new System.ServiceModel.EndpointAddress(config.Descendants("endpoint").First().Attribute("address").Value);
        }
        
        System.IAsyncResult BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices.BeginGetBeachesByName(string value, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBeachesByName(value, callback, asyncState);
        }
        
        System.Collections.Generic.List<BeachWeather.ClientApp.BeachWeatherServices.Place> BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices.EndGetBeachesByName(System.IAsyncResult result) {
            return base.Channel.EndGetBeachesByName(result);
        }
        
        private System.IAsyncResult OnBeginGetBeachesByName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string value = ((string)(inValues[0]));
            return ((BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices)(this)).BeginGetBeachesByName(value, callback, asyncState);
        }
        
        private object[] OnEndGetBeachesByName(System.IAsyncResult result) {
            System.Collections.Generic.List<BeachWeather.ClientApp.BeachWeatherServices.Place> retVal = ((BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices)(this)).EndGetBeachesByName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBeachesByNameCompleted(object state) {
            if ((this.GetBeachesByNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBeachesByNameCompleted(this, new GetBeachesByNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBeachesByNameAsync(string value) {
            base.InvokeAsync(this.OnBeginGetBeachesByName, new object[] {
                        value}, this.OnEndGetBeachesByName, this.OnGetBeachesByNameCompleted, null);
        }
        
        System.IAsyncResult BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices.BeginGetBeachByID(int value, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBeachByID(value, callback, asyncState);
        }
        
        BeachWeather.ClientApp.BeachWeatherServices.Beach BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices.EndGetBeachByID(System.IAsyncResult result) {
            return base.Channel.EndGetBeachByID(result);
        }
        
        private System.IAsyncResult OnBeginGetBeachByID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int value = ((int)(inValues[0]));
            return ((BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices)(this)).BeginGetBeachByID(value, callback, asyncState);
        }
        
        private object[] OnEndGetBeachByID(System.IAsyncResult result) {
            BeachWeather.ClientApp.BeachWeatherServices.Beach retVal = ((BeachWeather.ClientApp.BeachWeatherServices.IWeatherDataServices)(this)).EndGetBeachByID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBeachByIDCompleted(object state) {
            if ((this.GetBeachByIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBeachByIDCompleted(this, new GetBeachByIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBeachByIDAsync(int value) {
            base.InvokeAsync(this.OnBeginGetBeachByID, new object[] {
                        value}, this.OnEndGetBeachByID, this.OnGetBeachByIDCompleted, null);
        }
    }
}
