namespace BeachWeather.ClientApp.BeachWeatherServices {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BeachWeatherServices.IWeatherDataServices")]
    public interface IWeatherDataServices {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWeatherDataServices/GetBeachesByName", ReplyAction="http://tempuri.org/IWeatherDataServices/GetBeachesByNameResponse")]
        System.IAsyncResult BeginGetBeachesByName(string value, System.AsyncCallback callback, object asyncState);

        System.Collections.Generic.List<BeachWeather.ClientApp.BeachWeatherServices.Place> EndGetBeachesByName(System.IAsyncResult result);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWeatherDataServices/GetBeachByID", ReplyAction="http://tempuri.org/IWeatherDataServices/GetBeachByIDResponse")]
        System.IAsyncResult BeginGetBeachByID(int value, System.AsyncCallback callback, object asyncState);
        
        BeachWeather.ClientApp.BeachWeatherServices.Beach EndGetBeachByID(System.IAsyncResult result);
    }
}
