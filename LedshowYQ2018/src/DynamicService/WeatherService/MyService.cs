using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

//
// Microsoft.VSDesigner generated code. Changes to this file may cause incorrect behavior and will be lost if 
// the code is regenerated.
// 
namespace DynamicService.WeatherService {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IWeatherServicebinding", Namespace="http://tempuri.org/")]
    public class IWeatherServiceservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetALLCityWeatherOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWeatherOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWeatherBufferOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public IWeatherServiceservice() {
            this.Url = global::DynamicService.Properties.Settings.Default.YBLedAsynColorCard_WeatherService_IWeatherServiceservice;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetALLCityWeatherCompletedEventHandler GetALLCityWeatherCompleted;
        
        /// <remarks/>
        public event GetWeatherCompletedEventHandler GetWeatherCompleted;
        
        /// <remarks/>
        public event GetWeatherBufferCompletedEventHandler GetWeatherBufferCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:WeatherServiceIntf-IWeatherService#GetALLCityWeather", RequestNamespace="urn:WeatherServiceIntf-IWeatherService", ResponseNamespace="urn:WeatherServiceIntf-IWeatherService")]
        public void GetALLCityWeather() {
            this.Invoke("GetALLCityWeather", new object[0]);
        }
        
        /// <remarks/>
        public void GetALLCityWeatherAsync() {
            this.GetALLCityWeatherAsync(null);
        }
        
        /// <remarks/>
        public void GetALLCityWeatherAsync(object userState) {
            if ((this.GetALLCityWeatherOperationCompleted == null)) {
                this.GetALLCityWeatherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetALLCityWeatherOperationCompleted);
            }
            this.InvokeAsync("GetALLCityWeather", new object[0], this.GetALLCityWeatherOperationCompleted, userState);
        }
        
        private void OnGetALLCityWeatherOperationCompleted(object arg) {
            if ((this.GetALLCityWeatherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetALLCityWeatherCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:WeatherServiceIntf-IWeatherService#GetWeather", RequestNamespace="urn:WeatherServiceIntf-IWeatherService", ResponseNamespace="urn:WeatherServiceIntf-IWeatherService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetWeather(string AStations, string ACityName, string AWeatherType, string ADataType, string AFormat) {
            object[] results = this.Invoke("GetWeather", new object[] {
                        AStations,
                        ACityName,
                        AWeatherType,
                        ADataType,
                        AFormat});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetWeatherAsync(string AStations, string ACityName, string AWeatherType, string ADataType, string AFormat) {
            this.GetWeatherAsync(AStations, ACityName, AWeatherType, ADataType, AFormat, null);
        }
        
        /// <remarks/>
        public void GetWeatherAsync(string AStations, string ACityName, string AWeatherType, string ADataType, string AFormat, object userState) {
            if ((this.GetWeatherOperationCompleted == null)) {
                this.GetWeatherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWeatherOperationCompleted);
            }
            this.InvokeAsync("GetWeather", new object[] {
                        AStations,
                        ACityName,
                        AWeatherType,
                        ADataType,
                        AFormat}, this.GetWeatherOperationCompleted, userState);
        }
        
        private void OnGetWeatherOperationCompleted(object arg) {
            if ((this.GetWeatherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWeatherCompleted(this, new GetWeatherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:WeatherServiceIntf-IWeatherService#GetWeatherBuffer", RequestNamespace="urn:WeatherServiceIntf-IWeatherService", ResponseNamespace="urn:WeatherServiceIntf-IWeatherService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public byte[] GetWeatherBuffer(string AStations, string ACityName, string AWeatherType, string ADataType, string AFormat) {
            object[] results = this.Invoke("GetWeatherBuffer", new object[] {
                        AStations,
                        ACityName,
                        AWeatherType,
                        ADataType,
                        AFormat});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetWeatherBufferAsync(string AStations, string ACityName, string AWeatherType, string ADataType, string AFormat) {
            this.GetWeatherBufferAsync(AStations, ACityName, AWeatherType, ADataType, AFormat, null);
        }
        
        /// <remarks/>
        public void GetWeatherBufferAsync(string AStations, string ACityName, string AWeatherType, string ADataType, string AFormat, object userState) {
            if ((this.GetWeatherBufferOperationCompleted == null)) {
                this.GetWeatherBufferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWeatherBufferOperationCompleted);
            }
            this.InvokeAsync("GetWeatherBuffer", new object[] {
                        AStations,
                        ACityName,
                        AWeatherType,
                        ADataType,
                        AFormat}, this.GetWeatherBufferOperationCompleted, userState);
        }
        
        private void OnGetWeatherBufferOperationCompleted(object arg) {
            if ((this.GetWeatherBufferCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWeatherBufferCompleted(this, new GetWeatherBufferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWeatherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetWeatherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWeatherBufferCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetWeatherBufferCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
}
