/*
 * Wraps a remote SOAP web service as a client class in which every operation comes in two forms: a
 * blocking call and an event-based asynchronous call. A blocking method packs its arguments into
 * an object array in signature order and hands it, with the operation name, to the base class's
 * Invoke. It then casts the returned array: the return value sits at index 0, and any ref argument
 * comes back at index 1. An asynchronous overload passes the same array to InvokeAsync with a
 * per-operation SendOrPostCallback; the base class calls it when the reply arrives, and it turns
 * the outcome into a completed event. Beyond those callbacks, the only shared state is a flag
 * saying whether UseDefaultCredentials was set by a caller, which the constructor and the Url
 * setter use to keep or undo default credentials.
 */
namespace CyteRo.UpdateService {
    using System.Data;
    
    
    /// <summary>
    /// The binding attribute ties the class to the named binding in the service's namespace,
    /// DebuggerStepThrough makes the debugger step over these members, and the designer category
    /// keeps the class opening as code rather than in a visual designer. Deriving from
    /// SoapHttpClientProtocol supplies Invoke, InvokeAsync, CancelAsync, Url and credential
    /// handling. The members below only adapt typed calls to those base members, so timeouts,
    /// proxies and cookies are set through the inherited properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback for the asynchronous hello call. Each SendOrPostCallback field below
        /// follows the same rule: it stays null until its operation's first asynchronous call,
        /// which wraps the matching private handler once. Every later call of that operation reuses
        /// that delegate.
        /// </summary>
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckForNotificationsOperationCompleted;
        
        /// <summary>
        /// Callback for the only operation here that returns nothing, so its handler builds plain
        /// AsyncCompletedEventArgs and never reads a results array.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateLastNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFeedBackOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeedBacksOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContactUsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUpdateHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMaxIdForExistingCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStatusForExistingIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllWhatsNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionWhatsNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveRegistrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllCitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllPayByOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllWorkTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllCountryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckIfUserRegisterYourAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback IfUserRegisterGetDataOperationCompleted;

        private System.Threading.SendOrPostCallback IfUserRegisterAndActivatedOperationCompleted;

        private System.Threading.SendOrPostCallback SaveBackupLogTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckBlockedHaspOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionPathOperationCompleted;
        
        /// <summary>
        /// Callback for the version check, whose results array holds the bool reply at index 0 and
        /// the server's value for the ref version number at index 1.
        /// </summary>
        private System.Threading.SendOrPostCallback CheckMyVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMaxVersionToPelvalixLiteOperationCompleted;
        
        /// <summary>
        /// False only in the one state the constructor creates for a local endpoint, meaning
        /// default credentials were switched on automatically. Any assignment through the
        /// UseDefaultCredentials property below, or a non-local endpoint at construction, makes it
        /// true. The Url setter reads it to decide whether it may undo the automatic choice.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <summary>
        /// Takes the endpoint from the application's settings and then chooses credentials. A local
        /// endpoint gets the process's default credentials automatically, while any other endpoint
        /// keeps the base class's setting and is marked as explicitly chosen.
        /// </summary>
        public Service1() {
            // Runs the overriding setter below. On a fresh instance the flag is still false, so
            // only the previous URL decides whether that setter clears credentials. A null or
            // empty previous URL counts as not local, which leaves them as they are.
            this.Url = global::CyteRo.Properties.Settings.Default.PelvalixIntegDll_UpdateService_Service1;
            // The settings value is parsed here by the Uri constructor, so a relative or malformed
            // entry throws UriFormatException out of construction.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // Assigning through the overriding property sets the flag to true as a side
                // effect, so the next line has to come after this one. If the two were swapped,
                // the flag would stay true and a later move to a remote URL would keep sending
                // default credentials.
                this.UseDefaultCredentials = true;
                // Records that the credentials were chosen automatically, the only state in which
                // the Url setter turns them off again.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // Counts a non-local endpoint as an explicit choice, so later Url changes never
                // touch UseDefaultCredentials; a later move to a local endpoint does not switch
                // them on either.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Hides the base Url so that changing the endpoint can undo credentials the constructor
        /// enabled automatically; the getter just returns the base value.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // All three tests must hold: the current URL is local, the credentials were
                // switched on by the constructor rather than a caller, and the new URL is not
                // local. Moving from localhost on port 8080 to a remote host turns default
                // credentials off. Moving between two local ports, or any move after a caller
                // assigned UseDefaultCredentials, leaves them alone. The new value is parsed only
                // when the first two tests pass, so only then can a malformed URL throw here.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes the base property, not the overriding one, so the flag stays false.
                    // Because the current URL is now remote, a later return to a local URL fails
                    // the first test and credentials stay off.
                    base.UseDefaultCredentials = false;
                }
                // Stored after the test because the test needs the previous URL still in base.Url.
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Hides the base property so that every assignment by a caller is recorded as explicit and
        /// is then never overridden by the Url setter.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                // Set even when the value does not change, so re-assigning true still counts as
                // the caller's decision.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Raised from the completion callback, which the base class posts to the synchronization
        /// context that was current when the asynchronous call began. A call started on a UI thread
        /// therefore has its handlers run on that thread. Every event below follows the same rule.
        /// </summary>
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        /// <summary>
        /// Handlers receive the reply of whichever call finished; when several notification checks
        /// are pending at once, only the user state tells them apart.
        /// </summary>
        public event CheckForNotificationsCompletedEventHandler CheckForNotificationsCompleted;
        
        /// <summary>
        /// Carries plain AsyncCompletedEventArgs because the operation returns nothing; subscribers
        /// learn only of an error, a cancellation and the user state.
        /// </summary>
        public event UpdateLastNotificationCompletedEventHandler UpdateLastNotificationCompleted;
        
        public event AddFeedBackCompletedEventHandler AddFeedBackCompleted;
        
        public event GetFeedBacksCompletedEventHandler GetFeedBacksCompleted;
        
        /// <summary>
        /// The only event here whose result is a DataTable rather than a string, a number or a
        /// bool.
        /// </summary>
        public event GetContactUsCompletedEventHandler GetContactUsCompleted;
        
        public event AddUpdateHistoryCompletedEventHandler AddUpdateHistoryCompleted;
        
        public event GetMaxIdForExistingCustomerCompletedEventHandler GetMaxIdForExistingCustomerCompleted;
        
        public event UpdateStatusForExistingIdCompletedEventHandler UpdateStatusForExistingIdCompleted;
        
        public event GetAllWhatsNewCompletedEventHandler GetAllWhatsNewCompleted;
        
        public event GetVersionWhatsNewCompletedEventHandler GetVersionWhatsNewCompleted;
        
        public event SaveRegistrationCompletedEventHandler SaveRegistrationCompleted;
        
        public event GetAllCitiesCompletedEventHandler GetAllCitiesCompleted;
        
        public event GetAllPayByCompletedEventHandler GetAllPayByCompleted;
        
        public event GetAllWorkTypeCompletedEventHandler GetAllWorkTypeCompleted;
        
        public event GetAllCountryCompletedEventHandler GetAllCountryCompleted;
        
        public event ActivateUserCompletedEventHandler ActivateUserCompleted;
        
        public event CheckIfUserRegisterYourAccountCompletedEventHandler CheckIfUserRegisterYourAccountCompleted;
        
        public event IfUserRegisterGetDataCompletedEventHandler IfUserRegisterGetDataCompleted;

        public event IfUserRegisterAndActivatedCompletedEventHandler IfUserRegisterAndActivatedCompleted;

        public event SaveBackupLogTransactionCompletedEventHandler SaveBackupLogTransactionCompleted;
        
        public event CheckBlockedHaspCompletedEventHandler CheckBlockedHaspCompleted;
        
        public event GetVersionPathCompletedEventHandler GetVersionPathCompleted;
        
        /// <summary>
        /// Its arguments get the whole results array, so they hold both the bool reply and the
        /// server's version number for the ref parameter; no caller variable is updated on this
        /// path.
        /// </summary>
        public event CheckMyVersionCompletedEventHandler CheckMyVersionCompleted;
        
        public event UpgradeVersionCompletedEventHandler UpgradeVersionCompleted;
        
        public event GetMaxVersionToPelvalixLiteCompletedEventHandler GetMaxVersionToPelvalixLiteCompleted;
        
        /// <summary>
        /// The first attribute argument becomes the SOAPAction header. Literal use with wrapped
        /// parameters puts one element named after the operation in the body, with one child per
        /// parameter, in the namespace the attribute gives. The response is unwrapped the same way.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HelloWorld", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            // Invoke finds this method's metadata by the name string, so the string must equal the
            // C# method name. It blocks until the reply arrives and throws instead of returning:
            // SoapException for a server fault, WebException for a transport failure.
            object[] results = this.Invoke("HelloWorld", new object[0]);
            // The return value always sits at index 0 of the results array; casting a null element
            // to string yields null without throwing.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state. The base class keys pending calls by user state, so starting a
        /// second call while another with the same state is still pending makes InvokeAsync throw
        /// ArgumentException, and that includes the null state.
        /// </summary>
        public void HelloWorldAsync() {
            this.HelloWorldAsync(null);
        }
        
        /// <summary>
        /// Returns at once. The reply, or any exception, arrives later through the completed event
        /// rather than being thrown to this caller.
        /// </summary>
        public void HelloWorldAsync(object userState) {
            // Creates the callback on first use and keeps it for later calls.
            if ((this.HelloWorldOperationCompleted == null)) {
                this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
            }
            // The empty array matches an operation with no parameters. The name string again
            // selects the blocking method's metadata, which decides how the request is serialized.
            this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context the call was started from. With no subscriber, the outcome is
        /// dropped without notice, an error included.
        /// </summary>
        private void OnHelloWorldOperationCompleted(object arg) {
            if ((this.HelloWorldCompleted != null)) {
                // The cast holds because the base class hands this callback an
                // InvokeCompletedEventArgs for every completed call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the operation's own argument
                // type. The user state is what lets a handler match a reply to one of several
                // calls started with different states.
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The ref parameter is sent as input too: its current value goes out in the request and
        /// the server's value comes back in the reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckForNotifications", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckForNotifications(string clientID, int userID, ref string isBlocked) {
            // Positions must follow the signature order, because the base class pairs array
            // elements with the parameters of this method's signature by position, not by name.
            // Reordering the array without the signature sends values under the wrong element
            // names.
            object[] results = this.Invoke("CheckForNotifications", new object[] {
                        clientID,
                        userID,
                        isBlocked});
            // The results array lists the return value first and then each ref or out parameter in
            // signature order, so isBlocked is at index 1. The caller's variable is replaced with
            // whatever the server sent, null included.
            isBlocked = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous forms take isBlocked by value, so the caller's variable is never
        /// updated; the server's new value reaches only the completed event's arguments.
        /// </summary>
        public void CheckForNotificationsAsync(string clientID, int userID, string isBlocked) {
            this.CheckForNotificationsAsync(clientID, userID, isBlocked, null);
        }
        
        /// <summary>
        /// Builds the callback on first use, then sends the three values; isBlocked travels only as
        /// an input on this path.
        /// </summary>
        public void CheckForNotificationsAsync(string clientID, int userID, string isBlocked, object userState) {
            if ((this.CheckForNotificationsOperationCompleted == null)) {
                this.CheckForNotificationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForNotificationsOperationCompleted);
            }
            this.InvokeAsync("CheckForNotifications", new object[] {
                        clientID,
                        userID,
                        isBlocked}, this.CheckForNotificationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the whole results array, so the arguments hold the string at index 0 and the
        /// returned ref value at index 1.
        /// </summary>
        private void OnCheckForNotificationsOperationCompleted(object arg) {
            if ((this.CheckForNotificationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckForNotificationsCompleted(this, new CheckForNotificationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here with no return value.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateLastNotification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLastNotification(string clientID, int userID) {
            // The results array from Invoke is discarded, but the call still blocks for the reply
            // and still throws on a fault. Returning normally therefore means the server answered
            // without one.
            this.Invoke("UpdateLastNotification", new object[] {
                        clientID,
                        userID});
        }
        
        /// <summary>
        /// Forwards with a null user state to the overload below.
        /// </summary>
        public void UpdateLastNotificationAsync(string clientID, int userID) {
            this.UpdateLastNotificationAsync(clientID, userID, null);
        }
        
        public void UpdateLastNotificationAsync(string clientID, int userID, object userState) {
            if ((this.UpdateLastNotificationOperationCompleted == null)) {
                this.UpdateLastNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLastNotificationOperationCompleted);
            }
            this.InvokeAsync("UpdateLastNotification", new object[] {
                        clientID,
                        userID}, this.UpdateLastNotificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Nothing is read from Results; only Error, Cancelled and UserState are passed on.
        /// </summary>
        private void OnUpdateLastNotificationOperationCompleted(object arg) {
            if ((this.UpdateLastNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLastNotificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on the byte array sets the base64Binary schema type, so the
        /// attachment travels as base64 text. That grows it by a third: a 3,000-byte file becomes
        /// 4,000 characters.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddFeedBack", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddFeedBack(string ID, string UserName, string Client, int userID, System.DateTime dateTime, string Notes, string title, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] attachmnet, string FileName, string elnonoNotes, string productName, string Release, System.DateTime lastNotified) {
            // Thirteen values in signature order. The XML serializer writes each DateTime as
            // xsd:dateTime text, and its Kind decides the suffix: Utc values end in Z, Local
            // values carry the machine's offset, and Unspecified values carry none.
            object[] results = this.Invoke("AddFeedBack", new object[] {
                        ID,
                        UserName,
                        Client,
                        userID,
                        dateTime,
                        Notes,
                        title,
                        attachmnet,
                        FileName,
                        elnonoNotes,
                        productName,
                        Release,
                        lastNotified});
            // The string reply is returned unchanged; any structure inside it is for the caller to
            // interpret.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// These overloads lack the XmlElement attribute on the byte array, but the encoding still
        /// follows the blocking method, because InvokeAsync looks up that method's metadata by the
        /// operation name.
        /// </summary>
        public void AddFeedBackAsync(string ID, string UserName, string Client, int userID, System.DateTime dateTime, string Notes, string title, byte[] attachmnet, string FileName, string elnonoNotes, string productName, string Release, System.DateTime lastNotified) {
            this.AddFeedBackAsync(ID, UserName, Client, userID, dateTime, Notes, title, attachmnet, FileName, elnonoNotes, productName, Release, lastNotified, null);
        }
        
        /// <summary>
        /// Only the first thirteen arguments are sent; userState stays on the client and comes back
        /// in the completed event.
        /// </summary>
        public void AddFeedBackAsync(string ID, string UserName, string Client, int userID, System.DateTime dateTime, string Notes, string title, byte[] attachmnet, string FileName, string elnonoNotes, string productName, string Release, System.DateTime lastNotified, object userState) {
            if ((this.AddFeedBackOperationCompleted == null)) {
                this.AddFeedBackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFeedBackOperationCompleted);
            }
            this.InvokeAsync("AddFeedBack", new object[] {
                        ID,
                        UserName,
                        Client,
                        userID,
                        dateTime,
                        Notes,
                        title,
                        attachmnet,
                        FileName,
                        elnonoNotes,
                        productName,
                        Release,
                        lastNotified}, this.AddFeedBackOperationCompleted, userState);
        }
        
        /// <summary>
        /// The string reply reaches subscribers inside the results array, at index 0.
        /// </summary>
        private void OnAddFeedBackOperationCompleted(object arg) {
            if ((this.AddFeedBackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFeedBackCompleted(this, new AddFeedBackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The where text goes to the server unchanged apart from the XML escaping the serializer
        /// applies; this client adds no checks of its own.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFeedBacks", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFeedBacks(string where, int userID) {
            object[] results = this.Invoke("GetFeedBacks", new object[] {
                        where,
                        userID});
            // A string reply from index 0; a null element yields null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state, so it shares the null-state limit on concurrent pending
        /// calls.
        /// </summary>
        public void GetFeedBacksAsync(string where, int userID) {
            this.GetFeedBacksAsync(where, userID, null);
        }
        
        public void GetFeedBacksAsync(string where, int userID, object userState) {
            if ((this.GetFeedBacksOperationCompleted == null)) {
                this.GetFeedBacksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFeedBacksOperationCompleted);
            }
            this.InvokeAsync("GetFeedBacks", new object[] {
                        where,
                        userID}, this.GetFeedBacksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the string reply on inside the results for the event arguments.
        /// </summary>
        private void OnGetFeedBacksOperationCompleted(object arg) {
            if ((this.GetFeedBacksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFeedBacksCompleted(this, new GetFeedBacksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataTable implements IXmlSerializable, so the serializer rebuilds the table, columns
        /// included, from the XML the reply carries; this is the reason for the System.Data import.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetContactUs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetContactUs(string Lang, string country) {
            object[] results = this.Invoke("GetContactUs", new object[] {
                        Lang,
                        country});
            // A null element casts to a null table without throwing.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Forwards the language and country strings with a null user state.
        /// </summary>
        public void GetContactUsAsync(string Lang, string country) {
            this.GetContactUsAsync(Lang, country, null);
        }
        
        /// <summary>
        /// Sends the two strings in the same order as the blocking call.
        /// </summary>
        public void GetContactUsAsync(string Lang, string country, object userState) {
            if ((this.GetContactUsOperationCompleted == null)) {
                this.GetContactUsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContactUsOperationCompleted);
            }
            this.InvokeAsync("GetContactUs", new object[] {
                        Lang,
                        country}, this.GetContactUsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The rebuilt DataTable is passed on inside the results array.
        /// </summary>
        private void OnGetContactUsOperationCompleted(object arg) {
            if ((this.GetContactUsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContactUsCompleted(this, new GetContactUsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Twelve parameters, among them two ints and one DateTime; the reply is an int.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddUpdateHistory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddUpdateHistory(string ID, string Client, string clientName, int UserID, string userName, System.DateTime dateTime, int Status, string oldRelease, string newRelease, string productName, string owner, string updateUrl) {
            object[] results = this.Invoke("AddUpdateHistory", new object[] {
                        ID,
                        Client,
                        clientName,
                        UserID,
                        userName,
                        dateTime,
                        Status,
                        oldRelease,
                        newRelease,
                        productName,
                        owner,
                        updateUrl});
            // Unboxing requires the element to be a boxed int, which the serializer produces from
            // the reply's int element.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards all twelve values with a null user state.
        /// </summary>
        public void AddUpdateHistoryAsync(string ID, string Client, string clientName, int UserID, string userName, System.DateTime dateTime, int Status, string oldRelease, string newRelease, string productName, string owner, string updateUrl) {
            this.AddUpdateHistoryAsync(ID, Client, clientName, UserID, userName, dateTime, Status, oldRelease, newRelease, productName, owner, updateUrl, null);
        }
        
        /// <summary>
        /// Sends the same twelve values; the user state stays on the client.
        /// </summary>
        public void AddUpdateHistoryAsync(string ID, string Client, string clientName, int UserID, string userName, System.DateTime dateTime, int Status, string oldRelease, string newRelease, string productName, string owner, string updateUrl, object userState) {
            if ((this.AddUpdateHistoryOperationCompleted == null)) {
                this.AddUpdateHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddUpdateHistoryOperationCompleted);
            }
            this.InvokeAsync("AddUpdateHistory", new object[] {
                        ID,
                        Client,
                        clientName,
                        UserID,
                        userName,
                        dateTime,
                        Status,
                        oldRelease,
                        newRelease,
                        productName,
                        owner,
                        updateUrl}, this.AddUpdateHistoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// The int reply reaches subscribers at index 0 of the results.
        /// </summary>
        private void OnAddUpdateHistoryOperationCompleted(object arg) {
            if ((this.AddUpdateHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddUpdateHistoryCompleted(this, new AddUpdateHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a single string identifier and returns an int.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMaxIdForExistingCustomer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetMaxIdForExistingCustomer(string ID) {
            object[] results = this.Invoke("GetMaxIdForExistingCustomer", new object[] {
                        ID});
            // The int reply is unboxed from index 0.
            return ((int)(results[0]));
        }
        
        public void GetMaxIdForExistingCustomerAsync(string ID) {
            this.GetMaxIdForExistingCustomerAsync(ID, null);
        }
        
        public void GetMaxIdForExistingCustomerAsync(string ID, object userState) {
            if ((this.GetMaxIdForExistingCustomerOperationCompleted == null)) {
                this.GetMaxIdForExistingCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxIdForExistingCustomerOperationCompleted);
            }
            this.InvokeAsync("GetMaxIdForExistingCustomer", new object[] {
                        ID}, this.GetMaxIdForExistingCustomerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the int reply on inside the results array.
        /// </summary>
        private void OnGetMaxIdForExistingCustomerOperationCompleted(object arg) {
            if ((this.GetMaxIdForExistingCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxIdForExistingCustomerCompleted(this, new GetMaxIdForExistingCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both arguments are ints, sent in signature order; the reply is an int.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStatusForExistingId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateStatusForExistingId(int ID, int _status) {
            object[] results = this.Invoke("UpdateStatusForExistingId", new object[] {
                        ID,
                        _status});
            // The reply is unboxed from index 0.
            return ((int)(results[0]));
        }
        
        public void UpdateStatusForExistingIdAsync(int ID, int _status) {
            this.UpdateStatusForExistingIdAsync(ID, _status, null);
        }
        
        public void UpdateStatusForExistingIdAsync(int ID, int _status, object userState) {
            if ((this.UpdateStatusForExistingIdOperationCompleted == null)) {
                this.UpdateStatusForExistingIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateStatusForExistingIdOperationCompleted);
            }
            this.InvokeAsync("UpdateStatusForExistingId", new object[] {
                        ID,
                        _status}, this.UpdateStatusForExistingIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the int reply on inside the results.
        /// </summary>
        private void OnUpdateStatusForExistingIdOperationCompleted(object arg) {
            if ((this.UpdateStatusForExistingIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateStatusForExistingIdCompleted(this, new UpdateStatusForExistingIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as the feedback query: a where string and a user id go in, a string comes
        /// out.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllWhatsNew", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllWhatsNew(string where, int userId) {
            object[] results = this.Invoke("GetAllWhatsNew", new object[] {
                        where,
                        userId});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetAllWhatsNewAsync(string where, int userId) {
            this.GetAllWhatsNewAsync(where, userId, null);
        }
        
        public void GetAllWhatsNewAsync(string where, int userId, object userState) {
            if ((this.GetAllWhatsNewOperationCompleted == null)) {
                this.GetAllWhatsNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWhatsNewOperationCompleted);
            }
            this.InvokeAsync("GetAllWhatsNew", new object[] {
                        where,
                        userId}, this.GetAllWhatsNewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the string reply on inside the results.
        /// </summary>
        private void OnGetAllWhatsNewOperationCompleted(object arg) {
            if ((this.GetAllWhatsNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllWhatsNewCompleted(this, new GetAllWhatsNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Three inputs, an old version string, a client string and a user id, produce a string
        /// reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVersionWhatsNew", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVersionWhatsNew(string oldVersion, string Client, int userId) {
            object[] results = this.Invoke("GetVersionWhatsNew", new object[] {
                        oldVersion,
                        Client,
                        userId});
            return ((string)(results[0]));
        }
        
        public void GetVersionWhatsNewAsync(string oldVersion, string Client, int userId) {
            this.GetVersionWhatsNewAsync(oldVersion, Client, userId, null);
        }
        
        /// <summary>
        /// Sends the three values in signature order with the caller's user state kept locally.
        /// </summary>
        public void GetVersionWhatsNewAsync(string oldVersion, string Client, int userId, object userState) {
            if ((this.GetVersionWhatsNewOperationCompleted == null)) {
                this.GetVersionWhatsNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionWhatsNewOperationCompleted);
            }
            this.InvokeAsync("GetVersionWhatsNew", new object[] {
                        oldVersion,
                        Client,
                        userId}, this.GetVersionWhatsNewOperationCompleted, userState);
        }
        
        /// <summary>
        /// The string reply reaches subscribers at index 0.
        /// </summary>
        private void OnGetVersionWhatsNewOperationCompleted(object arg) {
            if ((this.GetVersionWhatsNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVersionWhatsNewCompleted(this, new GetVersionWhatsNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Twenty-six parameters. The XML serializer writes the char argument as its numeric code,
        /// so a 'Y' travels as 89 rather than as a letter.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveRegistration", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveRegistration(int _RegisterId, string company_name, string manager_name, string manager_mobile, string manager_specification, string manager_email, string shamellite_username, string shamellite_usermobile, string shamellite_userphone, string shamellite_userspecific, string shamellite_userEmail, int company_worktype, int company_city, string company_address, string company_phone, string company_fax, int pay_by, string pay_by_name, string company_note, string distebutor_name, char activate, string User_Id_From_Hasp, string Hasp_Serial, string Client_Name, int country_id, string productName) {
            // Each of the twenty-six positions must match the signature. Adding or moving a
            // parameter means making the same change in this array, in the asynchronous array
            // below, and in both asynchronous signatures.
            object[] results = this.Invoke("SaveRegistration", new object[] {
                        _RegisterId,
                        company_name,
                        manager_name,
                        manager_mobile,
                        manager_specification,
                        manager_email,
                        shamellite_username,
                        shamellite_usermobile,
                        shamellite_userphone,
                        shamellite_userspecific,
                        shamellite_userEmail,
                        company_worktype,
                        company_city,
                        company_address,
                        company_phone,
                        company_fax,
                        pay_by,
                        pay_by_name,
                        company_note,
                        distebutor_name,
                        activate,
                        User_Id_From_Hasp,
                        Hasp_Serial,
                        Client_Name,
                        country_id,
                        productName});
            // The bool reply at index 0 is unboxed; the reply carries no other output.
            return ((bool)(results[0]));
        }
        
        public void SaveRegistrationAsync(int _RegisterId, string company_name, string manager_name, string manager_mobile, string manager_specification, string manager_email, string shamellite_username, string shamellite_usermobile, string shamellite_userphone, string shamellite_userspecific, string shamellite_userEmail, int company_worktype, int company_city, string company_address, string company_phone, string company_fax, int pay_by, string pay_by_name, string company_note, string distebutor_name, char activate, string User_Id_From_Hasp, string Hasp_Serial, string Client_Name, int country_id, string productName) {
            // Forwards all twenty-six values with a null user state.
            this.SaveRegistrationAsync(_RegisterId, company_name, manager_name, manager_mobile, manager_specification, manager_email, shamellite_username, shamellite_usermobile, shamellite_userphone, shamellite_userspecific, shamellite_userEmail, company_worktype, company_city, company_address, company_phone, company_fax, pay_by, pay_by_name, company_note, distebutor_name, activate, User_Id_From_Hasp, Hasp_Serial, Client_Name, country_id, productName, null);
        }
        
        public void SaveRegistrationAsync(int _RegisterId, string company_name, string manager_name, string manager_mobile, string manager_specification, string manager_email, string shamellite_username, string shamellite_usermobile, string shamellite_userphone, string shamellite_userspecific, string shamellite_userEmail, int company_worktype, int company_city, string company_address, string company_phone, string company_fax, int pay_by, string pay_by_name, string company_note, string distebutor_name, char activate, string User_Id_From_Hasp, string Hasp_Serial, string Client_Name, int country_id, string productName, object userState) {
            if ((this.SaveRegistrationOperationCompleted == null)) {
                this.SaveRegistrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveRegistrationOperationCompleted);
            }
            // Must list the same values in the same order as the blocking call's array.
            this.InvokeAsync("SaveRegistration", new object[] {
                        _RegisterId,
                        company_name,
                        manager_name,
                        manager_mobile,
                        manager_specification,
                        manager_email,
                        shamellite_username,
                        shamellite_usermobile,
                        shamellite_userphone,
                        shamellite_userspecific,
                        shamellite_userEmail,
                        company_worktype,
                        company_city,
                        company_address,
                        company_phone,
                        company_fax,
                        pay_by,
                        pay_by_name,
                        company_note,
                        distebutor_name,
                        activate,
                        User_Id_From_Hasp,
                        Hasp_Serial,
                        Client_Name,
                        country_id,
                        productName}, this.SaveRegistrationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the bool reply on inside the results.
        /// </summary>
        private void OnSaveRegistrationOperationCompleted(object arg) {
            if ((this.SaveRegistrationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveRegistrationCompleted(this, new SaveRegistrationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes an int country id and returns a string.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllCities", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllCities(int Country_id) {
            object[] results = this.Invoke("GetAllCities", new object[] {
                        Country_id});
            return ((string)(results[0]));
        }
        
        public void GetAllCitiesAsync(int Country_id) {
            this.GetAllCitiesAsync(Country_id, null);
        }
        
        public void GetAllCitiesAsync(int Country_id, object userState) {
            if ((this.GetAllCitiesOperationCompleted == null)) {
                this.GetAllCitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllCitiesOperationCompleted);
            }
            this.InvokeAsync("GetAllCities", new object[] {
                        Country_id}, this.GetAllCitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// The string reply reaches subscribers at index 0.
        /// </summary>
        private void OnGetAllCitiesOperationCompleted(object arg) {
            if ((this.GetAllCitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllCitiesCompleted(this, new GetAllCitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A lookup with no parameters, sent with an empty array; the reply is a string.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllPayBy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllPayBy() {
            object[] results = this.Invoke("GetAllPayBy", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetAllPayByAsync() {
            this.GetAllPayByAsync(null);
        }
        
        public void GetAllPayByAsync(object userState) {
            if ((this.GetAllPayByOperationCompleted == null)) {
                this.GetAllPayByOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPayByOperationCompleted);
            }
            this.InvokeAsync("GetAllPayBy", new object[0], this.GetAllPayByOperationCompleted, userState);
        }
        
        private void OnGetAllPayByOperationCompleted(object arg) {
            if ((this.GetAllPayByCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllPayByCompleted(this, new GetAllPayByCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Another lookup with no parameters that returns a string.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllWorkType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllWorkType() {
            object[] results = this.Invoke("GetAllWorkType", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetAllWorkTypeAsync() {
            this.GetAllWorkTypeAsync(null);
        }
        
        public void GetAllWorkTypeAsync(object userState) {
            if ((this.GetAllWorkTypeOperationCompleted == null)) {
                this.GetAllWorkTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWorkTypeOperationCompleted);
            }
            this.InvokeAsync("GetAllWorkType", new object[0], this.GetAllWorkTypeOperationCompleted, userState);
        }
        
        private void OnGetAllWorkTypeOperationCompleted(object arg) {
            if ((this.GetAllWorkTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllWorkTypeCompleted(this, new GetAllWorkTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no parameters, like the two lookups above, and returns a string.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllCountry", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAllCountry() {
            object[] results = this.Invoke("GetAllCountry", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetAllCountryAsync() {
            this.GetAllCountryAsync(null);
        }
        
        public void GetAllCountryAsync(object userState) {
            if ((this.GetAllCountryOperationCompleted == null)) {
                this.GetAllCountryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllCountryOperationCompleted);
            }
            this.InvokeAsync("GetAllCountry", new object[0], this.GetAllCountryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the string reply on inside the results.
        /// </summary>
        private void OnGetAllCountryOperationCompleted(object arg) {
            if ((this.GetAllCountryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllCountryCompleted(this, new GetAllCountryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two strings go in; a bool comes out from index 0.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActivateUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActivateUser(string _hasp_user_id, string _activateNumber) {
            object[] results = this.Invoke("ActivateUser", new object[] {
                        _hasp_user_id,
                        _activateNumber});
            return ((bool)(results[0]));
        }
        
        public void ActivateUserAsync(string _hasp_user_id, string _activateNumber) {
            this.ActivateUserAsync(_hasp_user_id, _activateNumber, null);
        }
        
        public void ActivateUserAsync(string _hasp_user_id, string _activateNumber, object userState) {
            if ((this.ActivateUserOperationCompleted == null)) {
                this.ActivateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateUserOperationCompleted);
            }
            this.InvokeAsync("ActivateUser", new object[] {
                        _hasp_user_id,
                        _activateNumber}, this.ActivateUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the bool reply on inside the results.
        /// </summary>
        private void OnActivateUserOperationCompleted(object arg) {
            if ((this.ActivateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateUserCompleted(this, new ActivateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One string goes in; a bool comes out.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckIfUserRegisterYourAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckIfUserRegisterYourAccount(string user_id_from_hasp) {
            object[] results = this.Invoke("CheckIfUserRegisterYourAccount", new object[] {
                        user_id_from_hasp});
            return ((bool)(results[0]));
        }
        
        public void CheckIfUserRegisterYourAccountAsync(string user_id_from_hasp) {
            this.CheckIfUserRegisterYourAccountAsync(user_id_from_hasp, null);
        }
        
        public void CheckIfUserRegisterYourAccountAsync(string user_id_from_hasp, object userState) {
            if ((this.CheckIfUserRegisterYourAccountOperationCompleted == null)) {
                this.CheckIfUserRegisterYourAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckIfUserRegisterYourAccountOperationCompleted);
            }
            this.InvokeAsync("CheckIfUserRegisterYourAccount", new object[] {
                        user_id_from_hasp}, this.CheckIfUserRegisterYourAccountOperationCompleted, userState);
        }
        
        private void OnCheckIfUserRegisterYourAccountOperationCompleted(object arg) {
            if ((this.CheckIfUserRegisterYourAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckIfUserRegisterYourAccountCompleted(this, new CheckIfUserRegisterYourAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One string goes in; unlike its neighbours, the reply is an int.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IfUserRegisterGetData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int IfUserRegisterGetData(string _hasp_user_id) {
            object[] results = this.Invoke("IfUserRegisterGetData", new object[] {
                        _hasp_user_id});
            // The reply is unboxed from index 0 as an int.
            return ((int)(results[0]));
        }
        
        public void IfUserRegisterGetDataAsync(string _hasp_user_id) {
            this.IfUserRegisterGetDataAsync(_hasp_user_id, null);
        }
        
        public void IfUserRegisterGetDataAsync(string _hasp_user_id, object userState) {
            if ((this.IfUserRegisterGetDataOperationCompleted == null)) {
                this.IfUserRegisterGetDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIfUserRegisterGetDataOperationCompleted);
            }
            this.InvokeAsync("IfUserRegisterGetData", new object[] {
                        _hasp_user_id}, this.IfUserRegisterGetDataOperationCompleted, userState);
        }
        
        private void OnIfUserRegisterGetDataOperationCompleted(object arg) {
            if ((this.IfUserRegisterGetDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IfUserRegisterGetDataCompleted(this, new IfUserRegisterGetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same single string as the int-returning call above, but returns a bool.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IfUserRegisterAndActivated", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IfUserRegisterAndActivated(string _hasp_user_id) {
            object[] results = this.Invoke("IfUserRegisterAndActivated", new object[] {
                        _hasp_user_id});
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void IfUserRegisterAndActivatedAsync(string _hasp_user_id) {
            this.IfUserRegisterAndActivatedAsync(_hasp_user_id, null);
        }

        public void IfUserRegisterAndActivatedAsync(string _hasp_user_id, object userState) {
            if ((this.IfUserRegisterAndActivatedOperationCompleted == null)) {
                this.IfUserRegisterAndActivatedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIfUserRegisterAndActivatedOperationCompleted);
            }
            this.InvokeAsync("IfUserRegisterAndActivated", new object[] {
                        _hasp_user_id}, this.IfUserRegisterAndActivatedOperationCompleted, userState);
        }

        private void OnIfUserRegisterAndActivatedOperationCompleted(object arg) {
            if ((this.IfUserRegisterAndActivatedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IfUserRegisterAndActivatedCompleted(this, new IfUserRegisterAndActivatedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Three strings and an int status go in; a bool comes out.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveBackupLogTransaction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveBackupLogTransaction(string dbName, string destinationPath, string parentHaspNo, int status) {
            object[] results = this.Invoke("SaveBackupLogTransaction", new object[] {
                        dbName,
                        destinationPath,
                        parentHaspNo,
                        status});
            // The bool reply is unboxed from index 0.
            return ((bool)(results[0]));
        }
        
        public void SaveBackupLogTransactionAsync(string dbName, string destinationPath, string parentHaspNo, int status) {
            this.SaveBackupLogTransactionAsync(dbName, destinationPath, parentHaspNo, status, null);
        }
        
        public void SaveBackupLogTransactionAsync(string dbName, string destinationPath, string parentHaspNo, int status, object userState) {
            if ((this.SaveBackupLogTransactionOperationCompleted == null)) {
                this.SaveBackupLogTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveBackupLogTransactionOperationCompleted);
            }
            this.InvokeAsync("SaveBackupLogTransaction", new object[] {
                        dbName,
                        destinationPath,
                        parentHaspNo,
                        status}, this.SaveBackupLogTransactionOperationCompleted, userState);
        }
        
        private void OnSaveBackupLogTransactionOperationCompleted(object arg) {
            if ((this.SaveBackupLogTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveBackupLogTransactionCompleted(this, new SaveBackupLogTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One string goes in; a bool comes out from index 0.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckBlockedHasp", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckBlockedHasp(string haspNo) {
            object[] results = this.Invoke("CheckBlockedHasp", new object[] {
                        haspNo});
            return ((bool)(results[0]));
        }
        
        public void CheckBlockedHaspAsync(string haspNo) {
            this.CheckBlockedHaspAsync(haspNo, null);
        }
        
        public void CheckBlockedHaspAsync(string haspNo, object userState) {
            if ((this.CheckBlockedHaspOperationCompleted == null)) {
                this.CheckBlockedHaspOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckBlockedHaspOperationCompleted);
            }
            this.InvokeAsync("CheckBlockedHasp", new object[] {
                        haspNo}, this.CheckBlockedHaspOperationCompleted, userState);
        }
        
        private void OnCheckBlockedHaspOperationCompleted(object arg) {
            if ((this.CheckBlockedHaspCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckBlockedHaspCompleted(this, new CheckBlockedHaspCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// An int and a string go in; a string comes out.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVersionPath", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVersionPath(int _userId, string _upgradeToVersion) {
            object[] results = this.Invoke("GetVersionPath", new object[] {
                        _userId,
                        _upgradeToVersion});
            return ((string)(results[0]));
        }
        
        public void GetVersionPathAsync(int _userId, string _upgradeToVersion) {
            this.GetVersionPathAsync(_userId, _upgradeToVersion, null);
        }
        
        public void GetVersionPathAsync(int _userId, string _upgradeToVersion, object userState) {
            if ((this.GetVersionPathOperationCompleted == null)) {
                this.GetVersionPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionPathOperationCompleted);
            }
            this.InvokeAsync("GetVersionPath", new object[] {
                        _userId,
                        _upgradeToVersion}, this.GetVersionPathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the string reply on inside the results.
        /// </summary>
        private void OnGetVersionPathOperationCompleted(object arg) {
            if ((this.GetVersionPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVersionPathCompleted(this, new GetVersionPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends five values, the current ref value included, and reads two back.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckMyVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckMyVersion(string _slCode, int _currentVersion, string _path, int _userId, ref int _maxVersion) {
            object[] results = this.Invoke("CheckMyVersion", new object[] {
                        _slCode,
                        _currentVersion,
                        _path,
                        _userId,
                        _maxVersion});
            // The server's version number replaces the caller's variable from index 1, while the
            // bool reply comes from index 0.
            _maxVersion = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The version number is taken by value here, so only the completed event's results carry
        /// the server's value.
        /// </summary>
        public void CheckMyVersionAsync(string _slCode, int _currentVersion, string _path, int _userId, int _maxVersion) {
            this.CheckMyVersionAsync(_slCode, _currentVersion, _path, _userId, _maxVersion, null);
        }
        
        /// <summary>
        /// Sends the five values, the version number only as an input.
        /// </summary>
        public void CheckMyVersionAsync(string _slCode, int _currentVersion, string _path, int _userId, int _maxVersion, object userState) {
            if ((this.CheckMyVersionOperationCompleted == null)) {
                this.CheckMyVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMyVersionOperationCompleted);
            }
            this.InvokeAsync("CheckMyVersion", new object[] {
                        _slCode,
                        _currentVersion,
                        _path,
                        _userId,
                        _maxVersion}, this.CheckMyVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Results for this handler have two elements, the bool and then the version number.
        /// </summary>
        private void OnCheckMyVersionOperationCompleted(object arg) {
            if ((this.CheckMyVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckMyVersionCompleted(this, new CheckMyVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Seven values, all strings except the int user id; the reply is a string.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpgradeVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpgradeVersion(string _slCode, string _slSerial, string _currentVersion, string _upgradeToVersion, string _validationCode, int _userId, string _offsetVal) {
            object[] results = this.Invoke("UpgradeVersion", new object[] {
                        _slCode,
                        _slSerial,
                        _currentVersion,
                        _upgradeToVersion,
                        _validationCode,
                        _userId,
                        _offsetVal});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards all seven values with a null user state.
        /// </summary>
        public void UpgradeVersionAsync(string _slCode, string _slSerial, string _currentVersion, string _upgradeToVersion, string _validationCode, int _userId, string _offsetVal) {
            this.UpgradeVersionAsync(_slCode, _slSerial, _currentVersion, _upgradeToVersion, _validationCode, _userId, _offsetVal, null);
        }
        
        public void UpgradeVersionAsync(string _slCode, string _slSerial, string _currentVersion, string _upgradeToVersion, string _validationCode, int _userId, string _offsetVal, object userState) {
            if ((this.UpgradeVersionOperationCompleted == null)) {
                this.UpgradeVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVersionOperationCompleted);
            }
            this.InvokeAsync("UpgradeVersion", new object[] {
                        _slCode,
                        _slSerial,
                        _currentVersion,
                        _upgradeToVersion,
                        _validationCode,
                        _userId,
                        _offsetVal}, this.UpgradeVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// The string reply reaches subscribers at index 0.
        /// </summary>
        private void OnUpgradeVersionOperationCompleted(object arg) {
            if ((this.UpgradeVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpgradeVersionCompleted(this, new UpgradeVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One int goes in; an int comes out.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMaxVersionToPelvalixLite", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetMaxVersionToPelvalixLite(int _userId) {
            object[] results = this.Invoke("GetMaxVersionToPelvalixLite", new object[] {
                        _userId});
            return ((int)(results[0]));
        }
        
        public void GetMaxVersionToPelvalixLiteAsync(int _userId) {
            this.GetMaxVersionToPelvalixLiteAsync(_userId, null);
        }
        
        public void GetMaxVersionToPelvalixLiteAsync(int _userId, object userState) {
            if ((this.GetMaxVersionToPelvalixLiteOperationCompleted == null)) {
                this.GetMaxVersionToPelvalixLiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxVersionToPelvalixLiteOperationCompleted);
            }
            this.InvokeAsync("GetMaxVersionToPelvalixLite", new object[] {
                        _userId}, this.GetMaxVersionToPelvalixLiteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the int reply on inside the results.
        /// </summary>
        private void OnGetMaxVersionToPelvalixLiteOperationCompleted(object arg) {
            if ((this.GetMaxVersionToPelvalixLiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxVersionToPelvalixLiteCompleted(this, new GetMaxVersionToPelvalixLiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Makes the base class's protected CancelAsync public. It cancels the pending asynchronous
        /// call started with the same user state, and that call's completion then carries Cancelled
        /// set to true. Calls started through the overloads without a user state all share the null
        /// state.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Treats a URL as local only when its host is localhost, in any letter case, and its port
        /// is 1024 or above. The constructor and the Url setter use the answer to manage default
        /// credentials.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty means there is no endpoint yet and counts as not local, which lets the
            // Url setter call this with a base URL that was never set.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Relative or malformed text throws UriFormatException here, which reaches the
            // constructor or the Url setter because nothing catches it.
            System.Uri wsUri = new System.Uri(url);
            // Uri.Port supplies the scheme's default when none is written, 80 for http and 443 for
            // https, so a localhost URL without a port is not local. Port 1024 is local and 1023
            // is not. The host test is a whole-string ordinal comparison, so a loopback IP address
            // or the machine's own name never matches.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            // Any other host, or a port below 1024 on localhost, ends here.
            return false;
        }
    }
}
