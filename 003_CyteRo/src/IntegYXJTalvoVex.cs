/*
 * Holds a small WinForms progress dialog, plain data classes that Newtonsoft.Json maps to and from
 * the messages of a WebSocket receipt exchange, the Order class that runs that exchange, and
 * further request and response classes. An order is used in this sequence: CreateOrder resets
 * state and builds an empty Receet, the Set and AddItem methods fill it, and SendOrder opens the
 * socket. From then on, incoming messages drive the exchange: 4021 triggers an authentication
 * request, 4023 supplies the posId and sends the receipt, a reply with an orderId switches from
 * the sending timer to the delivering timer, and 4025 ends the exchange with success. Socket
 * events and thread-pool timer ticks write plain fields, which IsFinished, IsSuccess and the
 * timeout queries read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel.Security;
using System.Security.Principal;
using System.ServiceModel;
using System.Drawing.Printing;
using System.Drawing;
using System.Threading;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace CyteRo
{
    /// <summary>
    /// Dialog whose bar runs from 1 up to the file count given to the constructor, advanced one
    /// step per StepIt call.
    /// </summary>
    public class Progressbar : Form
    {
        /// <summary>
        /// Kept by the constructor but applied as the bar's Maximum only when the Load event fires.
        /// </summary>
        int numberOfFiles;
        public Progressbar(int filesnumber)
        {
            // Creates pBar1, so it has to run before any other member touches the bar.
            InitializeComponent();
            numberOfFiles = filesnumber;
        }
        /// <summary>
        /// If this is called before the form is first shown, ProgressBar_Load later replaces the
        /// value with numberOfFiles.
        /// </summary>
        public void SetMaxValue(int value)
        {
            pBar1.Maximum = value;
        }
        public void SetDlgTitle(string t)
        {
            this.Text = t;
        }
        /// <summary>
        /// Ignores numberOfFiles and uses a fixed range of 1 to 500, starting at 1 with a step of
        /// 1.
        /// </summary>
        public void Reset()
        {
            pBar1.Maximum = 500;
            pBar1.Minimum = 1;
            pBar1.Value = 1;
            pBar1.Step = 1;
        }
        /// <summary>
        /// Runs when the form is first shown, so the file count only reaches the bar at that point.
        /// </summary>
        private void ProgressBar_Load(object sender, EventArgs e)
        {
            pBar1.Visible = true;
            //Set the minimum to 1 and the maximum to the number of files
            pBar1.Minimum = 1;
            pBar1.Maximum = numberOfFiles;

            //defualt is equal 1
            pBar1.Value = 1;

            //Set step is equal 1
            pBar1.Step = 1;
        }

        //Method is used to increase the progress
        public void StepIt()
        {
            //Perform the increment on a ProgressBar
            pBar1.PerformStep();
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so in practice only base.Dispose does
            // any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pBar1
            // 
            this.pBar1.Location = new System.Drawing.Point(3, 1);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new System.Drawing.Size(226, 23);
            this.pBar1.TabIndex = 1;
            // 
            // Progressbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 28);
            this.Controls.Add(this.pBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Progressbar";
            this.Text = "export to pdf ...";
            this.Load += new System.EventHandler(this.ProgressBar_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ProgressBar pBar1;
    }

    /// <summary>
    /// Every incoming message is parsed into this shape, and only action 4025 is acted on (it marks
    /// the receipt as delivered).
    /// </summary>
    internal class DeliveredMessage
    {
        public int action;
        public string message;
    }

    /// <summary>
    /// Action 4021 makes Order send the access token, and action 4023 carries the posId that goes
    /// into the receipt.
    /// </summary>
    internal class AuthenticationMessage
    {
        public string type;
        public string beaconIdentifier;
        public int posId;
        public int action;
    }

    internal class AuthenticationInvalidMessage
    {
        public string type;
        public string message;
    }
    internal class RequestAuthenticationMessage
    {
        public int action;
        public string access_token;
    }

    /// <summary>
    /// action is private, so Newtonsoft.Json skips it by default, and only orderId and receiptId
    /// are filled from a reply.
    /// </summary>
    internal class SuccessMessage
    {
        int action;
        public string orderId;
        public string receiptId;
    }

    /// <summary>
    /// A reply whose error object has a non-empty code ends the order as a failure.
    /// </summary>
    internal class ErrorMessage
    {
        public ErrorM error;
    }
    internal class ErrorM
    {
        public string code;
        public string message;
    }
    internal class SuccessMessage1
    {
        public int id;
        public string type;
        public bool success;
        public string result;
    }
    /// <summary>
    /// posId is overwritten with the value from the server's 4023 reply before the receipt is sent.
    /// </summary>
    internal class OrderHeader
    {
        public string externalId;
        public string currency;
        public string timePlaced;
        public string topTextArea;
        public string bottomTextArea;
        public int posId;
        public double totalProduct;
        public double subTotalProduct;
        public string description;
        public string createdBy;
        public double totalTax;
        public double totalShipping;
        public double totalTaxShipping;
        public double totalAdjustment;
    }

    /// <summary>
    /// One line of the receipt, created by each AddItem call and kept in the order the calls were
    /// made.
    /// </summary>
    internal class OrderItems
    {
        public double price;
        public double quantity;
        public double totalProduct;
        public string description;
        public string itemNumber;
        public double taxAmount;
        public double shipCharge;
        public double shipTaxAmount;
        public double totalAdjustment;
    }

    /// <summary>
    /// The whole payload sent as JSON; the field names here become the JSON keys exactly as
    /// written.
    /// </summary>
    internal class Receet
    {
        public string media;
        public int languageId;
        public int action;
        public OrderHeader order;
        public List<OrderItems> order_items;
    }
    /// <summary>
    /// Drives one receipt through a WebSocket exchange, and can be reused because CreateOrder
    /// resets all per-order state.
    /// </summary>
    public class Order : IOrder
    {
        /// <summary>
        /// Counts one-second ticks from SendOrder; with timeOutSending 30, IsSendingTimedOut turns
        /// true on the 31st tick.
        /// </summary>
        private int timerCounterSending = 0;
        private int timeOutSending = 30;

        /// <summary>
        /// Starts counting only once a reply with an orderId has arrived.
        /// </summary>
        private int timerCounterDelivering = 0;
        private int timeOutDelivering = 30;

        private WebSocket4Net.WebSocket websocket;
        private string url;
        private string token;

        Receet receet;
        bool operationIsSuccess;
        bool operationFinished;

        SuccessMessage successMessage;
        bool isSendingSuccess;

        bool isDelivered;

        /// <summary>
        /// Stays 0 until a 4023 reply sets it, and CreateOrder does not clear it.
        /// </summary>
        int _PosID = 0;

        bool isAuthenticationOK;
        /// <summary>
        /// The _media argument is replaced by "digital", so the receipt always carries that value
        /// whatever is passed.
        /// </summary>
        public void CreateOrder(string _media, int _languageId, string _url, int _timeOutSending, int _timeOutDelivering, string _token)
        {
            _media = "digital";
            token = _token;
            // Clears all flags and the tick counters, and stops the earlier order's timers, so the
            // object can be reused.
            isSendingSuccess = isDelivered = isAuthenticationOK = false;
            if (tmrSending != null) tmrSending.Stop();
            if (tmrDelivering != null) tmrDelivering.Stop();
            timerCounterSending = timerCounterDelivering = 0;
            timeOutSending = _timeOutSending;
            timeOutDelivering = _timeOutDelivering;
            url = _url;
            receet = new Receet();
            receet.media = _media;
            receet.languageId = _languageId;
            // A fixed action code sent with the receipt; replies are recognised by other codes
            // (4021, 4023, 4025).
            receet.action = 4028;
            receet.order = new OrderHeader();
            receet.order_items = new List<OrderItems>();
            operationIsSuccess = false;
            operationFinished = false;

            // Fresh timers are built on each call but not started: SendOrder starts the sending
            // timer and a success reply starts the delivering timer. Their Elapsed handlers run on
            // thread-pool threads.
            tmrSending = new System.Timers.Timer(1000);
            tmrSending.Elapsed += tmrSending_Elapsed;

            tmrDelivering = new System.Timers.Timer(1000);
            tmrDelivering.Elapsed += tmrDelivering_Elapsed;
        }

        /// <summary>
        /// The timer is not stopped here, so once the limit is passed a close request goes out on
        /// every tick until the socket reports Closed.
        /// </summary>
        private void tmrDelivering_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerCounterDelivering++;
            if (IsDeliveringTimedOut())
                SendCloseMessage("DeliveringTimedOut");
        }

        /// <summary>
        /// Asks the other end to close with action 4019 rather than closing the socket locally, and
        /// skips only when the state is already Closed.
        /// </summary>
        private void SendCloseMessage(string reason)
        {
            if (websocket.State == WebSocket4Net.WebSocketState.Closed) return;
            Utility.WriteLog("close message sent due to:" + reason);
            websocket.Send("{\"action\": \"4019\"}");
        }

        /// <summary>
        /// Only counts; the sending timeout takes effect only through callers of IsSendingTimedOut.
        /// </summary>
        private void tmrSending_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerCounterSending++;
        }
        System.Timers.Timer tmrSending;
        System.Timers.Timer tmrDelivering;
        /// <summary>
        /// Needs CreateOrder first, because receet is created there. The posId argument is not
        /// used: the header takes _PosID, which a later 4023 reply replaces.
        /// </summary>
        public void SetOrderRequiredAttrs(string externalId, string posId, string currency, string timePlaced, double totalProduct, double subTotalProduct)
        {
            receet.order.externalId = externalId;
            receet.order.posId = _PosID;
            receet.order.currency = currency;
            receet.order.timePlaced = timePlaced;
            receet.order.totalProduct = totalProduct;
            receet.order.subTotalProduct = subTotalProduct;
        }
        public void SetOrderOptionalAttrs(string description, string createdBy, double totalTax, double totalShipping, double totalTaxShipping, double totalAdjustment, string topTxt, string bottomTxt)
        {
            receet.order.description = description;
            receet.order.createdBy = createdBy;
            receet.order.totalTax = totalTax;
            receet.order.totalShipping = totalShipping;
            receet.order.totalTaxShipping = totalTaxShipping;
            receet.order.totalAdjustment = totalAdjustment;
            receet.order.topTextArea = topTxt;
            receet.order.bottomTextArea = bottomTxt;
        }

        /// <summary>
        /// Appends to the item list with no check for duplicate item numbers.
        /// </summary>
        public void AddItem(string itemNumber, double price, double quantity, double totalProduct, string description, double taxAmount, double shipCharge, double shipTaxAmount, double totalAdjustment)
        {
            OrderItems item = new OrderItems();
            item.price = price;
            item.quantity = quantity;
            item.totalProduct = totalProduct;
            item.description = description;
            item.taxAmount = taxAmount;
            item.shipCharge = shipCharge;
            item.shipTaxAmount = shipTaxAmount;
            item.totalAdjustment = totalAdjustment;
            item.itemNumber = itemNumber;
            receet.order_items.Add(item);
        }

        /// <summary>
        /// Needs CreateOrder first, for url and the timers. Nothing is sent when the socket opens;
        /// the exchange starts when the server sends 4021. A setup exception marks the order
        /// finished, with operationIsSuccess still false.
        /// </summary>
        public void SendOrder()
        {
            try
            {
                websocket = new WebSocket4Net.WebSocket(url);
                // Allows TLS 1.0, 1.1 and 1.2 for wss connections.
                websocket.Security.EnabledSslProtocols = System.Security.Authentication.SslProtocols.Tls | System.Security.Authentication.SslProtocols.Tls11 | System.Security.Authentication.SslProtocols.Tls12;
                websocket.Opened += new EventHandler(websocket_Opened);
                websocket.Error += Websocket_Error;
                websocket.Closed += new EventHandler(websocket_Closed);
                websocket.MessageReceived += Websocket_MessageReceived;
                websocket.Open();
                tmrSending.Start();
            }
            catch (Exception)
            {
                operationFinished = true;
            }
        }

        /// <summary>
        /// Each message is tried against four shapes in turn, each in its own try block so a parse
        /// failure in one does not skip the rest. Missing fields deserialize to defaults, so
        /// {"action":4025} fails the orderId check, matches the delivered branch, has no error
        /// object, and hits no authentication branch.
        /// </summary>
        private void Websocket_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            Utility.WriteLog("Receet sent a message :" + e.Message);

            //====================================================================================success message
            try
            {
                SuccessMessage sm = JsonConvert.DeserializeObject<SuccessMessage>(e.Message);
                // Only a non-empty orderId counts as success; receiptId may still be null.
                if (sm != null && sm.orderId != null && sm.orderId.Length > 0)
                {
                    successMessage = sm;

                    Utility.WriteLog("successMessageOrderId:" + successMessage.orderId + " successMessage.ReceiptId:" + successMessage.receiptId);

                    // Hands timing over from the sending phase to the delivering phase.
                    tmrSending.Stop();
                    isSendingSuccess = true;

                    tmrDelivering.Start();
                }
            }
            catch (Exception err)
            {
                Utility.WriteLog("Receet exception 1 in Websocket_MessageReceived:" + err.ToString());
            }

            //====================================================================================delivered message
            try
            {
                DeliveredMessage dm = JsonConvert.DeserializeObject<DeliveredMessage>(e.Message);
                if (dm != null)
                {
                    if (dm.action == 4025)
                    {
                        tmrDelivering.Stop();
                        isDelivered = true;
                        operationFinished = true;
                        operationIsSuccess = true;

                        // Delivery is complete, so the other end is asked to close the connection.
                        SendCloseMessage("receipt delivered");
                    }
                }
            }
            catch (Exception err)
            {
                Utility.WriteLog("Receet exception 2 in Websocket_MessageReceived:" + err.ToString());
            }

            //====================================================================================error message
            try
            {
                ErrorMessage em = JsonConvert.DeserializeObject<ErrorMessage>(e.Message);
                if (em != null && em.error != null && em.error.code.Length > 0)
                {
                    operationFinished = true;
                    operationIsSuccess = false;
                }
            }
            catch (Exception err)
            {
                Utility.WriteLog("Receet exception 3 in Websocket_MessageReceived:" + err.ToString());
            }

            //==================================================================================authentication
            try
            {
                AuthenticationMessage am = JsonConvert.DeserializeObject<AuthenticationMessage>(e.Message);
                if (am != null)
                {
                    // 4021 is answered with the access token.
                    if (am.action == 4021)
                    {
                        SendAuthenticationRequest();
                    }

                    // This is the only place the receipt is sent. It is serialized after posId is
                    // stored, so the header carries the value just received.
                    if (am.action == 4023)
                    {
                        _PosID = am.posId;
                        receet.order.posId = _PosID;
                        Utility.WriteLog("Receet sent the posID =" + _PosID);
                        isAuthenticationOK = true;
                        string jsonMsg = JsonConvert.SerializeObject(this.receet);
                        Utility.WriteLog("ELNONO sent :" + jsonMsg);
                        websocket.Send(jsonMsg);
                    }
                }
            }
            catch (Exception err)
            {
                Utility.WriteLog("Receet exception 4 in Websocket_MessageReceived:" + err.ToString());
            }
        }

        /// <summary>
        /// Builds the JSON by string concatenation, inserting the token as it is; action goes out
        /// as the string "4020".
        /// </summary>
        private void SendAuthenticationRequest()
        {
            if (websocket.State == WebSocket4Net.WebSocketState.Closed) return;
            Utility.WriteLog("Sending AuthenticationRequest");
            websocket.Send("{\"action\": \"4020\",\"access_token\": \"" + token + "\"}");
        }

        /// <summary>
        /// Any socket error ends the order as unsuccessful.
        /// </summary>
        private void Websocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            Utility.WriteLog("Receet sent error:" + e.Exception.ToString());
            operationIsSuccess = false;
            operationFinished = true;
        }

        void websocket_Opened(object sender, EventArgs e)
        {
            Utility.WriteLog("a connection with receet has been opened");
        }
        /// <summary>
        /// Leaves operationIsSuccess as it is, so a close after 4025 reports success and an earlier
        /// close reports failure.
        /// </summary>
        void websocket_Closed(object sender, EventArgs e)
        {
            Utility.WriteLog("a connection with receet has been closed");
            operationFinished = true;
        }

        /// <summary>
        /// A strict comparison: with a timeout of 30, this becomes true after 31 ticks, about 31
        /// seconds.
        /// </summary>
        public bool IsSendingTimedOut()
        {
            return (timerCounterSending > timeOutSending);
        }
        public bool IsDeliveringTimedOut()
        {
            return (timerCounterDelivering > timeOutDelivering);
        }

        /// <summary>
        /// True on success, error, close or setup failure alike, so check IsSuccess to tell them
        /// apart.
        /// </summary>
        public bool IsFinished()
        {
            return operationFinished;
        }

        public bool IsSuccess()
        {
            return operationIsSuccess;
        }

        /// <summary>
        /// Valid only after a reply with an orderId has arrived; before that, successMessage is
        /// null.
        /// </summary>
        public string GetOrderId()
        {
            return successMessage.orderId;
        }

        public string GetReceiptId()
        {
            return successMessage.receiptId;
        }
    }

    /// <summary>
    /// This object represents reading Request.
    /// </summary>
    public class GasTransRequest
    {
        /// <summary>
        /// Request fields are serialized under these exact names, Token included.
        /// </summary>
        public string Token;
        public string fromDate;
        public string toDate;
        public string customer;
        public string staff;
        public string product;
        public string location;
    }

    public class CounterTransRequest
    {
        public string Token;
        public string fromDate;
        public string toDate;
        public string product;
        public string counter;
        public string staff;
    }
    public class PostGasTransRequest
    {
        public string Token;
        /// <summary>
        /// Transaction ids sent as a string array.
        /// </summary>
        public string[] gas_transactions_id;
    }

    public class PostJournalRequest
    {
        public string Journal;
    }

    public class CountersReadinglRequest
    {
        public string Data;
    }
    public class CountersReadinglRequestToken
    {
        /// <summary>
        /// Credential fields for a token request, named as the JSON keys expected.
        /// </summary>
        public string client_id;
        public string client_secret;
        public string grant_type;
        public string AppId;
    }
    public class Content
    {
        /// <summary>
        /// Token reply; expires_in is kept as a string, not a number.
        /// </summary>
        public string access_token { get; set; }
        public string expires_in { get; set; }
    }
    public class TrialBalance
    {
        public int month { get; set; }
        public int year { get; set; }
        public string fundCode { get; set; }

        public string lguCode { get; set; }
        /// <summary>
        /// One entry per account, each with its balance as a decimal.
        /// </summary>
        public List<TrialBalanceDetails> details { get; set; }
    }
    public class TrialBalanceDetails
    {
        public string accountNo { get; set; }
        public decimal balance { get; set; }
        public string notes { get; set; }
    }
    public class PostResponse
    {
        /// <summary>
        /// Generic reply: success flag plus message text.
        /// </summary>
        public bool success { get; set; }
        public string message { get; set; }
    }
}
