/*
 * Each call goes to the service as a wrapped document-literal SOAP request through the inherited
 * Invoke, which blocks until the reply arrives. The operation's return value is then read from the
 * first slot of the result array. The address is copied once, when the instance is built.
 */
namespace PosOnlineWinService {
    
    
    /// <summary>
    /// Client of the POS online web service (binding PosServiceSoap): a customer's voucher total
    /// over a date range and an item's stock quantity. Its address is the setting
    /// PelvalixIntegDll_PosOnlineWinService_PosService.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="PosServiceSoap", Namespace="http://tempuri.org/")]
    public class PosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PosService() {
            // The setting is read only here, so changing it later does not move an instance that
            // already exists.
            this.Url = global::CyteRo.Properties.Settings.Default.PelvalixIntegDll_PosOnlineWinService_PosService;
        }
        
        /// <summary>
        /// The dates are passed on as plain strings and are not parsed or checked here, so their
        /// format is whatever the service accepts.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVouchersSumForCustomer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetVouchersSumForCustomer(string customerCode, string fromDate, string toDate) {
            object[] results = this.Invoke("GetVouchersSumForCustomer", new object[] {
                        customerCode,
                        fromDate,
                        toDate});
            // This unboxing cast succeeds only when the reply was read as a double; any other type
            // throws InvalidCastException.
            return ((double)(results[0]));
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStockQnty", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetStockQnty(string stockID) {
            object[] results = this.Invoke("GetStockQnty", new object[] {
                        stockID});
            // Same unboxing cast as the voucher total: the reply must come back as a double.
            return ((double)(results[0]));
        }
    }
}
