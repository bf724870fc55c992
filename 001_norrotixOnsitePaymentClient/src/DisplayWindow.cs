/*
 * Keeps a tray-resident operator window that shows payment status and lets an admin run test
 * requests against the payment service. The constructor builds the controls, starts a Listener on
 * Program.myPort in the background and leaves the form hidden with a tray icon. DisplayWindow_Load
 * creates the embedded Chromium browser once. When that browser finishes initializing, it paints
 * an idle page and reads the configured gateway. Other threads drive the display through the Set*
 * methods and UpdateDisplayWindow, each of which marshals onto the UI thread. State shared with
 * the rest of the program lives in static Program fields (isAdmin, keepHidden, logger,
 * displayWindow) and in this form's gateway and SaleInProgress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using norrotix.OnsitePaymentCommon;
using static norrotix.OnsitePaymentCommon.PaymentServiceConfig;
using Logging = norrotix.OnsitePaymentCommon.PaymentServiceConfig.Logging;
using Newtonsoft.Json.Linq;
using CefSharp;
using CefSharp.WinForms;
using norrotix.OnsitePaymentClient;
using Valrirex.Library;
using System.IO;

namespace norrotix.OnsitePaymentClient
{
    /// <summary>
    /// Closing the form never ends it by itself: MainWindow_Closing turns a close into a hide
    /// unless ExitApplication has set _isExit first. With ControlBox turned off in
    /// InitializeComponent, the tray menu is the operator's main way in and out.
    /// </summary>
    public class DisplayWindow : Form
    {
        /// <summary>
        /// InitializeListeners assigns a fresh Listener to this field before wiring its events.
        /// That later instance is the one that listens, and OnDisconnect restarts it by reading
        /// this field again.
        /// </summary>
        private Listener lMyListener = new Listener();
        /// <summary>
        /// Created in InitializeListeners, which the constructor runs before showing the icon.
        /// CreateContextMenu, ExitApplication and DisplayWindow_Load can therefore assume it is
        /// non-null.
        /// </summary>
        private NotifyIcon _notifyIcon;
        /// <summary>
        /// When true, a click on stopStartService sends a "B2" button request instead of toggling
        /// the service, and the hover colour changes on that button are suppressed. Other threads
        /// should set it through SetSaleInProgress.
        /// </summary>
        public bool SaleInProgress { get; set; }

        /// <summary>
        /// Only ExitApplication sets this. Until it does, every Closing event is cancelled and the
        /// form merely hides.
        /// </summary>
        private bool _isExit;
        /// <summary>
        /// Holds the last visibility applied by SetVisible after the keepHidden override.
        /// HideOrDisplayWindow flips it, so the tray toggle starts from whatever state SetVisible
        /// last left.
        /// </summary>
        public bool allowshowdisplay = false;
        /// <summary>
        /// Null until DisplayWindow_Load runs. Load uses that null as its once-only guard.
        /// SetChromium, the ResizeEnd handler and the browser-initialized handler all dereference
        /// it without a check.
        /// </summary>
        public ChromiumWebBrowser chromeBrowser;
        /// <summary>
        /// The six values from PinPadId down to TicketNumberForCancel are written together, and
        /// only by SetCancelParameters. TestTransaction fills them from the test dialog after the
        /// operator presses OK.
        /// </summary>
        string PinPadId;
        string ServerAddress;
        string ServerPort;
        string OperatorNameForCancel = "";
        string ReferenceNumberForCancel = "";
        string TicketNumberForCancel = "";
        /// <summary>
        /// Incremented before each test dialog opens, then overwritten with the ticket number the
        /// dialog returns. For example, 41 becomes 42 for the dialog; if the operator types 100
        /// there, the next test starts at 101.
        /// </summary>
        private long sequenceNumber;
        /// <summary>
        /// Null until the browser-initialized handler copies selectedGateway from a
        /// ServiceConfigForm. Both checks that read it call IsNullOrWhiteSpace before the
        /// case-insensitive compare, so a null or blank value just hides the extra service's menu
        /// item and controls.
        /// </summary>
        public string gateway;

        /// <summary>
        /// Owns serviceButtonToolTip, which InitializeComponent constructs with this container.
        /// Dispose releases it through this field.
        /// </summary>
        private IContainer components;
        private Label transactionLabel;
        public TextBox transactionTextBox;
        private Label amountLabel;
        public TextBox amountTextBox;
        private Label referenceNumberLabel;
        public TextBox referenceNumberTextBox;
        public TextBox messageToOperator;
        /// <summary>
        /// Serves two roles. Normally it stops or starts Program.SERVICENAME.
        /// SetWindcaveButton2Text can relabel it red as a second device button, and its click sends
        /// "B2" only while SaleInProgress is true.
        /// </summary>
        private RoundedBorders.RoundedButton stopStartService;
        private ToolTip serviceButtonToolTip;
        private GroupBox browserFrame;
        public TextBox serviceStatus;
        public TextBox AdyenServiceStatusTextBox;
        /// <summary>
        /// Starts hidden and disabled in InitializeComponent. AdminLoginOff shows it only when
        /// gateway matches, and enables it only for an admin.
        /// </summary>
        private RoundedBorders.RoundedButton AdyenStopStartService;
        /// <summary>
        /// Hidden at design time. SetWindcaveButton1Text shows it with a label, and
        /// SendButtonRequest hides it again once a reply arrives.
        /// </summary>
        private RoundedBorders.RoundedButton WindcaveButton1;

        public DisplayWindow()
        {
            Program.logger.Information("Creating DisplayWindow");

            // Must run first: every later statement in the constructor touches controls that
            // InitializeComponent creates.
            InitializeComponent();

            // With this hook in place, a close request from the system or the taskbar hides the
            // window instead of disposing it.
            Closing += new CancelEventHandler(MainWindow_Closing);

            // Initial status text and button caption come from Program, the same sources
            // StopStartPaymentService reads after a toggle. Only an admin at start-up can press
            // the button.
            serviceStatus.Text = Program.CheckPaymentServiceStatus("");
            stopStartService.Text = Program.serviceButtonText;
            stopStartService.Enabled = Program.isAdmin;


            // The browser is not docked or anchored, so it follows the frame's size only when this
            // handler copies the bounds after a user resize.
            ResizeEnd += new EventHandler(DisplayWindow_ResizeEnd);
            ActiveControl = chromeBrowser;

            // Creates the tray icon and starts listening. It has to come before the icon is made
            // visible below, because it is what assigns _notifyIcon.
            InitializeListeners();

            // Starts the form hidden and not top-most. If Program.keepHidden is set, the window
            // stays hidden no matter what later SetVisible calls ask for.
            SetVisible(false);

            _notifyIcon.Visible = true;
        }

        /// <summary>
        /// Each Set* method below follows the same pattern. Called off the UI thread, it wraps
        /// itself in a matching delegate and re-runs through Control.Invoke, which blocks the
        /// caller until the UI thread has applied the change.
        /// </summary>
        private delegate void SetVisibleCallback(bool show);
        /// <summary>
        /// Applies the keepHidden override before storing the flag. For example, SetVisible(true)
        /// with keepHidden set leaves the window hidden, allowshowdisplay false and TopMost off.
        /// </summary>
        public void SetVisible(bool show)
        {
            if (InvokeRequired)
            {
                SetVisibleCallback d = new SetVisibleCallback(SetVisible);
                Invoke(d, new object[] { show });
                return;
            }

            if(Program.keepHidden)
            {
                show = false;
            }

            allowshowdisplay = show;
            Visible = show;

            // TopMost tracks visibility, so a shown window stays above other applications and a
            // hidden one gives up that position.
            if(show)
            {
                TopMost = true;
            }
            else
            {
                TopMost = false;
            }
        }

        /// <summary>
        /// Stores the identifiers and server location of the last test transaction as plain fields;
        /// no thread marshalling is needed because none of them is a control.
        /// </summary>
        public void SetCancelParameters(string pinPadId, string serverAddress, string serverPort, string operatorName, string referenceNumber, string ticketNumber)
        {
            PinPadId = pinPadId;
            ServerAddress = serverAddress;
            ServerPort = serverPort;
            OperatorNameForCancel = operatorName;
            ReferenceNumberForCancel = referenceNumber;
            TicketNumberForCancel = ticketNumber;
        }
        
        private delegate void SetBringToFrontCallback();
        /// <summary>
        /// Raises the form in z-order without changing Visible, so it has an effect only when the
        /// window is already shown.
        /// </summary>
        public void SetBringToFront()
        {
            if (InvokeRequired)
            {
                SetBringToFrontCallback d = new SetBringToFrontCallback(SetBringToFront);
                Invoke(d, new object[] { });
                return;
            }
            BringToFront();
        }
        private delegate void ShowWindowCallback();
        /// <summary>
        /// Calls Show directly, bypassing SetVisible: neither keepHidden nor allowshowdisplay is
        /// consulted or updated, and TopMost is left as it was.
        /// </summary>
        public void ShowWindow()
        {
            if (InvokeRequired)
            {
                ShowWindowCallback d = new ShowWindowCallback(ShowWindow);
                Invoke(d, new object[] {  });
                return;
            }
            Show();
        }

        private delegate void SetWindowStateCallback(FormWindowState state);
        /// <summary>
        /// Lets other threads minimise, maximise or restore the window. Changing WindowState this
        /// way does not raise ResizeEnd, so the browser bounds are not recalculated.
        /// </summary>
        public void SetWindowState(FormWindowState state)
        {
            if (InvokeRequired)
            {
                SetWindowStateCallback d = new SetWindowStateCallback(SetWindowState);
                Invoke(d, new object[] { state });
                return;
            }
            WindowState = state;
        }

        private delegate void SetWindowUpdateCallback();
        /// <summary>
        /// Update forces any pending repaint of invalidated areas to run now. UpdateDisplayWindow
        /// calls it only when its show argument is true.
        /// </summary>
        public void SetWindowUpdate()
        {
            if (InvokeRequired)
            {
                SetWindowUpdateCallback d = new SetWindowUpdateCallback(SetWindowUpdate);
                Invoke(d, new object[] { });
                return;
            }
            Update();
        }

        private delegate void SetTransactionTextCallback(string text);
        /// <summary>
        /// Tests InvokeRequired on the text box but invokes on the form. Both share the UI thread
        /// because the box is a child of this form, so either handle gives the same answer.
        /// </summary>
        public void SetTransactionText(string text)
        {
            if (transactionTextBox.InvokeRequired)
            {
                SetTransactionTextCallback d = new SetTransactionTextCallback(SetTransactionText);
                Invoke(d, new object[] { text });
                return;
            }
            transactionTextBox.Text = text;
        }

        private delegate void SetTransactionAmountCallback(string text);
        public void SetTransactionAmount(string text)
        {
            if (amountTextBox.InvokeRequired)
            {
                SetTransactionAmountCallback d = new SetTransactionAmountCallback(SetTransactionAmount);
                Invoke(d, new object[] { text });
                return;
            }
            amountTextBox.Text = text;
        }

        private delegate void SetReferenceNumberCallback(string text);
        public void SetReferenceNumber(string text)
        {
            if (referenceNumberTextBox.InvokeRequired)
            {
                SetReferenceNumberCallback d = new SetReferenceNumberCallback(SetReferenceNumber);
                Invoke(d, new object[] { text });
                return;
            }
            referenceNumberTextBox.Text = text;
        }

        private delegate void SetOperatorMessageCallback(string text);
        /// <summary>
        /// A null text leaves the previous message in place, which is what UpdateDisplayWindow
        /// passes by default. An empty string, by contrast, clears the box.
        /// </summary>
        public void SetOperatorMessage(string text)
        {
            if (messageToOperator.InvokeRequired)
            {
                SetOperatorMessageCallback d = new SetOperatorMessageCallback(SetOperatorMessage);
                Invoke(d, new object[] { text });
                return;
            }
            if (text != null)
            {
                messageToOperator.Text = text;
            }
        }

        private delegate void SetServiceStatusTextCallback(string text);
        public void SetServiceStatusText(string text)
        {
            if (serviceStatus.InvokeRequired)
            {
                SetServiceStatusTextCallback d = new SetServiceStatusTextCallback(SetServiceStatusText);
                Invoke(d, new object[] { text });
                return;
            }
            serviceStatus.Text = text;
        }

        private delegate void SetServiceStatusButtonCallback(string text);
        public void SetServiceStatusButton(string text)
        {
            if (stopStartService.InvokeRequired)
            {
                SetServiceStatusButtonCallback d = new SetServiceStatusButtonCallback(SetServiceStatusButton);
                Invoke(d, new object[] { text });
                return;
            }
            stopStartService.Text = text;
        }
        private delegate void SetServiceStatusButtonEnabledCallback(bool enable);
        /// <summary>
        /// Enabled paints DarkBlue, the same resting colour MouseLeave restores; disabled paints
        /// Blue. The two states can thus be told apart even though the button keeps its caption.
        /// </summary>
        public void SetServiceStatusEnabledButton(bool enable)
        {
            if (stopStartService.InvokeRequired)
            {
                SetServiceStatusButtonEnabledCallback d = new SetServiceStatusButtonEnabledCallback(SetServiceStatusEnabledButton);
                Invoke(d, new object[] { enable });
                return;
            }
            stopStartService.Enabled = enable;
            if (enable)
            {
                stopStartService.BackColor = Color.DarkBlue;
            }
            else
            {
                stopStartService.BackColor = Color.Blue;
            }
        }

        private delegate void SetServiceStatusButtonVisibleCallback(bool enable);
        /// <summary>
        /// Hides or shows the main service button only; it leaves Enabled and the caption
        /// unchanged.
        /// </summary>
        public void SetServiceStatusVisibleButton(bool enable)
        {
            if (stopStartService.InvokeRequired)
            {
                SetServiceStatusButtonVisibleCallback d = new SetServiceStatusButtonVisibleCallback(SetServiceStatusVisibleButton);
                Invoke(d, new object[] { enable });
                return;
            }
            stopStartService.Visible = enable;
        }
        // Adyen

        private delegate void SetAdyenServiceStatusTextCallback(string text);
        /// <summary>
        /// Same marshalling pattern as the main status setters, but aimed at the second service's
        /// status box.
        /// </summary>
        public void SetAdyenServiceStatusText(string text)
        {
            if (AdyenServiceStatusTextBox.InvokeRequired)
            {
                SetAdyenServiceStatusTextCallback d = new SetAdyenServiceStatusTextCallback(SetAdyenServiceStatusText);
                Invoke(d, new object[] { text });
                return;
            }
            AdyenServiceStatusTextBox.Text = text;
        }

        private delegate void SetAdyenServiceStatusButtonCallback(string text);
        public void SetAdyenServiceStatusButton(string text)
        {
            if (AdyenStopStartService.InvokeRequired)
            {
                SetAdyenServiceStatusButtonCallback d = new SetAdyenServiceStatusButtonCallback(SetAdyenServiceStatusButton);
                Invoke(d, new object[] { text });
                return;
            }
            AdyenStopStartService.Text = text;
        }
        private delegate void SetAdyenServiceStatusButtonEnabledCallback(bool enable);
        /// <summary>
        /// Uses the same colour scheme as SetServiceStatusEnabledButton, so both service buttons
        /// look alike in each state.
        /// </summary>
        public void SetAdyenServiceStatusEnabledButton(bool enable)
        {
            if (AdyenStopStartService.InvokeRequired)
            {
                SetAdyenServiceStatusButtonEnabledCallback d = new SetAdyenServiceStatusButtonEnabledCallback(SetAdyenServiceStatusEnabledButton);
                Invoke(d, new object[] { enable });
                return;
            }
            AdyenStopStartService.Enabled = enable;
            if (enable)
            {
                AdyenStopStartService.BackColor = Color.DarkBlue;
            }
            else
            {
                AdyenStopStartService.BackColor = Color.Blue;
            }
        }

        private delegate void SetAdyenServiceStatusButtonVisibleCallback(bool enable);
        public void SetAdyenServiceStatusVisibleButton(bool enable)
        {
            if (AdyenStopStartService.InvokeRequired)
            {
                SetAdyenServiceStatusButtonVisibleCallback d = new SetAdyenServiceStatusButtonVisibleCallback(SetAdyenServiceStatusVisibleButton);
                Invoke(d, new object[] { enable });
                return;
            }
            AdyenStopStartService.Visible = enable;
        }

        private delegate void SetButton1TextCallBack(string text);
        /// <summary>
        /// Setting a label also makes the button visible, so one call is enough to offer it. A
        /// click then sends "B1" with this label through SendButtonRequest.
        /// </summary>
        public void SetWindcaveButton1Text(string text)
        {
            if (WindcaveButton1.InvokeRequired)
            {
                SetButton1TextCallBack d = new SetButton1TextCallBack(SetWindcaveButton1Text);
                Invoke(d, new object[] { text });
                return;
            }
            WindcaveButton1.Visible = true;
            WindcaveButton1.Text = text;
        }

        private delegate void SetButton1VisibleCallBack(bool enable);
        public void SetWindcaveButton1Visible(bool enable)
        {
            if (WindcaveButton1.InvokeRequired)
            {
                SetButton1VisibleCallBack d = new SetButton1VisibleCallBack(SetWindcaveButton1Visible);
                Invoke(d, new object[] { enable });
                return;
            }
            WindcaveButton1.Visible = enable;
        }

        private delegate void SetButton2TextCallBack(string text);
        /// <summary>
        /// Reuses stopStartService as the second device button: it is shown, relabelled and turned
        /// red. Its caption no longer reflects Program.serviceButtonText until
        /// StopStartPaymentService or a restart resets it. A click without SaleInProgress still
        /// toggles the service.
        /// </summary>
        public void SetWindcaveButton2Text(string text)
        {
            if (stopStartService.InvokeRequired)
            {
                SetButton2TextCallBack d = new SetButton2TextCallBack(SetWindcaveButton2Text);
                Invoke(d, new object[] { text });
                return;
            }

            stopStartService.Visible = true;
            stopStartService.Text = text;
            stopStartService.BackColor = Color.Red;
        }


        private delegate void SetSaleInProgressCallBack(bool enable);
        /// <summary>
        /// Marshalling the write puts it on the UI thread, in order with the click and hover
        /// handlers that read SaleInProgress.
        /// </summary>
        public void SetSaleInProgress(bool enable)
        {
            if (InvokeRequired)
            {
                SetSaleInProgressCallBack d = new SetSaleInProgressCallBack(SetSaleInProgress);
                Invoke(d, new object[] { enable });
                return;
            }
            SaleInProgress = enable;
        }

        /// <summary>
        /// Runs once CefSharp reports the browser as ready, so the first page load happens only
        /// after the browser can accept it.
        /// </summary>
        private void ChromeBrowser_IsBrowserInitializedChanged(object sender, EventArgs e)
        {
            Program.logger.Information("Browser initialized : " + chromeBrowser.IsBrowserInitialized.ToString());

            // Paints "<exeName> is idle" with operator message "Idle" and amount 0, which shows as
            // the current culture's zero currency. Passing show as false writes the fields without
            // forcing a repaint.
            UpdateDisplayWindow("", Program.exeName + " is idle", 0, "", "Idle", "","",false);
            // The form is built only to read selectedGateway and is never shown. Because the tray
            // menu was first built in the constructor, before this ran, the gateway-dependent item
            // appears only at the next rebuild (register, disconnect or admin toggle).
            var serviceConfigForm = new ServiceConfigForm(Program.SERVICENAME);
            this.gateway = serviceConfigForm.selectedGateway;
        }

        /// <summary>
        /// Rewrites the transaction, amount and reference fields on every call, and the operator
        /// field unless operatorMsg is null (the default). action is compared with Equals, so it
        /// must not be null. A null or empty statusMsg leaves the
        /// browser page as it was.
        /// </summary>
        public void UpdateDisplayWindow(string transactionMsg, string statusMsg, double transactionAmount, string referenceNumber, string operatorMsg = null, string logString = "", string action = "", bool show = true)
        {
            // The "forward" action (any letter case) replaces whatever operator message the caller
            // passed with "Please Wait".
            if(action.Equals("forward", StringComparison.OrdinalIgnoreCase))
            {
                operatorMsg = "Please Wait";
            }
            if (statusMsg != null && statusMsg.Length > 0)
            {
                // Text that already has a <Response element is passed through as markup. Anything
                // else is HTML-encoded and wrapped first, so "A < B" reaches the page as "A &lt;
                // B" and shows as literal text rather than a tag.
                int pos = statusMsg.IndexOf("<Response", StringComparison.CurrentCultureIgnoreCase);
                if (-1 == pos)
                {
                    
                    SetChromium("<Response><StatusMessage>" + System.Net.WebUtility.HtmlEncode(statusMsg) + "</StatusMessage></Response>");
                }
                else
                {
                    // Text that already carries Response markup is handed on unchanged;
                    // SetChromium still wraps it in the HTML document shell.
                    SetChromium(statusMsg);
                }
            }
            SetTransactionText(transactionMsg);
            // Formats with the current culture's currency pattern: under en-US, 12.5 becomes
            // "$12.50" and 0 becomes "$0.00".
            SetTransactionAmount(transactionAmount.ToString("C", System.Globalization.CultureInfo.CurrentCulture));
            SetReferenceNumber(referenceNumber);
            // Goes through SetOperatorMessage, so the null default keeps the old operator text
            // while an empty string clears it.
            SetOperatorMessage(operatorMsg);
            // All text fields are already written at this point; show only decides whether to
            // force the pending repaint immediately.
            if(show)
            {
                SetWindowUpdate();
            }
          
        }
        /// <summary>
        /// Builds an HTML document that links Program.styleSheet, writes it to a file in the temp
        /// folder and tells the browser to load that file. It is not marshalled, so it runs on
        /// whichever thread calls UpdateDisplayWindow.
        /// </summary>
        public void SetChromium(string text)
        {
            int maxRetries = 3;
            int DelayOnRetry = 1000; //1s

            string txPath;

            // Matches only this exact declaration, with double quotes and a space before "?>". Any
            // other spelling falls through to the prepend branch and stays inside the body as
            // text.
            int xmlTagStart = text.IndexOf(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>");
            // Example: "<Response><StatusMessage>Hi</StatusMessage></Response>" becomes the
            // DOCTYPE, html, head with the stylesheet link, and body, followed by the Response
            // markup and finally "</body></html>".
            if (-1 == xmlTagStart)
            {
                //not there so add it to style 
                text = "<!DOCTYPE html><html>\r\n" +
                    "<head>\r\n" +
                    "<link rel = \"stylesheet\" href = \"" + Program.styleSheet + "\" >\r\n" +
                     "</head><body>\r\n" + // end head and start body
                    text;
            }
            else
            {
                // Replace swaps every occurrence of the declaration for the head and body opening,
                // so the response markup keeps its position after it.
                text = text.Replace(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>", "<!DOCTYPE html><html>\r\n" +
                    "<head>\r\n" +
                        "<link rel = \"stylesheet\" href = \"" + Program.styleSheet + "\" >\r\n" +
                    "</head><body>");
            }

            

            // Appended in both branches, so the document is always closed.
            text += "</body></html>";

            // Every "<EOF>" marker is removed after wrapping, so none reaches the rendered page.
            text = text.Replace("<EOF>", "");

            // Attempt i writes TransactionMsg{i}.html. The normal path therefore reuses
            // TransactionMsg1.html on every update, and only after an IOException on one name does
            // it move on to the next after a one-second pause.
            for (int i = 1; i <= maxRetries; ++i)
            {
                try
                {
                    string fileName = string.Format("TransactionMsg{0}.html",i);
                    txPath = Path.Combine(Path.GetTempPath(), fileName);
                    // FileMode.Create truncates an existing file, so the previous page's content
                    // never leaks into the new one.
                    using (FileStream TxFile = new FileStream(txPath, FileMode.Create))
                    {
                        using (StreamWriter TxWriter = new StreamWriter(TxFile))
                        {
                            TxWriter.WriteLine(text);
                            TxWriter.Flush();
                            TxWriter.Close();
                            TxFile.Close();
                        }
                        // Load is called after the writer and stream are closed, so the browser
                        // reads a complete file.
                        chromeBrowser.Load(txPath);
                    }
                }
                catch (IOException e) when (i <= maxRetries)
                {
                    Program.logger.Information(e.ToString());
                    // Blocks the calling thread for 1000 ms per failed attempt, up to three
                    // seconds in total.
                    Thread.Sleep(DelayOnRetry);
                     continue;
                }
                break;
            }
        }

        /// <summary>
        /// Called once from the constructor. It builds the tray icon and menu, attaches the
        /// connection handlers and starts the listener off the UI thread.
        /// </summary>
        private void InitializeListeners()
        {
            Program.logger.Information("InitializeListeners");
            lMyListener = new Listener();

            _notifyIcon = new NotifyIcon();
            // The icon comes from the embedded resources, the same image InitializeComponent uses
            // for the form.
            _notifyIcon.Icon = Properties.Resources.norrotixPay;
            _notifyIcon.Visible = true;
            CreateContextMenu();

            // Handlers are attached before StartListening is scheduled, so even the first
            // connection reaches OnConnect.
            lMyListener.OnConnect += OnConnect;
            lMyListener.OnDisconnect += OnDisconnect;

            // Only when a debugger is attached does it call CppGenApi.MakeFiles with a fresh
            // PaymentClientApi; normal runs skip this step.
            if(System.Diagnostics.Debugger.IsAttached)
            {
                CppGenApi cppGenApi = new CppGenApi();
                cppGenApi.MakeFiles(new PaymentClientApi());
            }

            // StartListening runs on a thread-pool task, so the constructor returns without
            // waiting. Any exception it throws stays on a task nobody awaits.
            Task.Factory.StartNew(() => lMyListener.StartListening(Program.myPort));

        }

        //gRPC CAPI
        private void OnConnect(Listener lListener, MessageDispatcher mdDispatcher)
        {
            Program.logger.Information("OnConnect");

            // Every incoming message is routed to this connection's dispatcher, and its API object
            // reports registration back through OnRegister. No handler is removed here, so each
            // new connection adds another subscription.
            lListener.OnMessageReceived += mdDispatcher.Run;
            mdDispatcher.m_paymentClientApi.OnRegister += OnRegister;
        }

        //gRPC CAPI
        private void OnDisconnect(Listener lListener)
        {
            Program.logger.Information("OnDisconnect");
            // Rebuilds the menu on the UI thread. This drops the "Connected to" entry that
            // OnRegister inserted, because CreateContextMenu starts from a new strip.
            if (InvokeRequired)
            {
                Invoke(new Action(CreateContextMenu));
            }
            else
            {
                CreateContextMenu();
            }
            // Listening restarts on the same port using the lMyListener field, not the lListener
            // argument.
            Task.Factory.StartNew(() => lMyListener.StartListening(Program.myPort));
        }

        //gRPC CAPI
        private void OnRegister(string sSalesVersion, string sInternalVersion)
        {
            // Re-enters itself on the UI thread and returns, so everything below runs on the UI
            // thread, including the menu changes.
            if (InvokeRequired)
            {
                Invoke(new Action<string, string>(OnRegister), sSalesVersion, sInternalVersion);
                return;
            }
            Program.logger.Information("OnRegister");
            // Rebuilding first stops repeated registrations from stacking several "Connected to"
            // entries.
            CreateContextMenu();

            string sCApiVersion = "";
            // The internal version wins over the sales version. ("2.1", "") gives "2.1"; ("2.1",
            // "2.1.7") gives "2.1.7"; if both are empty the method returns with no status page and
            // no menu entry.
            if (sInternalVersion.Length != 0)
            {
                sCApiVersion = sInternalVersion;
            }
            else if (sSalesVersion.Length != 0)
            {
                sCApiVersion = sSalesVersion;
            }

            if (sCApiVersion.Length == 0)
            {
                return;
            }

            // This item has no click handler and only displays the connection text.
            ToolStripMenuItem infoMenu = new ToolStripMenuItem();
            infoMenu.Text = "Connected to " + sCApiVersion;
            
            UpdateDisplayWindow("OnRegister", "Connected to " + sCApiVersion, 0, "", "Success", "", "", true);

            Program.logger.Information("Connected to " + sCApiVersion);

            // Index 0 places the connection entry above "Built", at the top of the menu.
            _notifyIcon.ContextMenuStrip.Items.Insert(0,infoMenu);
        }


        /// <summary>
        /// Each call replaces the whole ContextMenuStrip, so the items always reflect the current
        /// isAdmin and gateway. Callers include the constructor, connection events and admin
        /// toggling.
        /// </summary>
        private void CreateContextMenu()
        {
            Program.logger.Information("CreateContextMenu");
            _notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            // Line breaks are stripped from the BuildDate resource so the entry stays on one line;
            // for example, a trailing "\r\n" is dropped.
            string buildDate = Properties.Resources.BuildDate.ToString();
            buildDate = buildDate.Replace("\n", "");
            buildDate = buildDate.Replace("\r", "");
            _notifyIcon.ContextMenuStrip.Items.Add("Built " + buildDate);
            // Admins get the configuration and test entries; everyone gets the build line, admin
            // toggle, window toggle and Exit.
            if (Program.isAdmin)
            {

                _notifyIcon.ContextMenuStrip.Items.Add(Program.exeName + " Configuration").Click += (s, e) => OpenClientConfig();
                _notifyIcon.ContextMenuStrip.Items.Add(Program.SERVICENAME + " Configuration").Click += (s, e) => OpenServiceConfig();
                // The extra configuration entry appears only when gateway has been read and
                // matches this name, ignoring case.
                if(!string.IsNullOrWhiteSpace(gateway) && gateway.Equals("Adyen", StringComparison.CurrentCultureIgnoreCase ))
                {
                    _notifyIcon.ContextMenuStrip.Items.Add(Program.ADYEN_SERVICENAME + " Configuration").Click += (s, e) => OpenAdyenConfig();
                }
                _notifyIcon.ContextMenuStrip.Items.Add(Program.SERVICENAME + " Tests").Click += (s, e) => TestTransaction();
            }
            
            _notifyIcon.ContextMenuStrip.Items.Add("Admin Log on / Log out").Click += (s, e) => AdminLoginOff();
            _notifyIcon.ContextMenuStrip.Items.Add("Hide / Display Window").Click += (s, e) => HideOrDisplayWindow();
            _notifyIcon.ContextMenuStrip.Items.Add("Exit").Click += (s, e) => ExitApplication();
        }
        /// <summary>
        /// Toggles admin mode. Logging in needs a PIN from PinLogon, which is encrypted with the
        /// shared constant key and compared with Program.adminPassword, so that stored value must
        /// already be in that encrypted form.
        /// </summary>
        private void AdminLoginOff()
        {
            if (!Program.isAdmin)
            {
                PinLogon pinLogon = new PinLogon();
                // If the dialog is cancelled, isAdmin stays as it was, but the refresh steps after
                // this block still run.
                if (DialogResult.OK == pinLogon.ShowDialog(this))
                {
                    if (Encryption.EncryptData(pinLogon.pinPassword, Constants.VALRIREX_ENC_KEY) == Program.adminPassword)
                    {
                        UpdateDisplayWindow("", "Admin login successful", 0,  "", "Success","","",true);
                        Program.isAdmin = true;
                        Program.logger.Information("Admin Login successful");
                    }
                    else
                    {
                        UpdateDisplayWindow("", "Admin login failed", 0,  "", "Error", "", "", true);
                        Program.logger.Information("Admin Login failed");
                    }
                }
            }
            else
            {
                // Logging out needs no PIN.
                UpdateDisplayWindow("", "Admin logout successful", 0,  "", "Success", "", "", true);
                Program.isAdmin = false;
                Program.logger.Information("Admin Logoff successful");
            }
            // From here on the steps run after every path, so the buttons and menu always match
            // the final isAdmin value.
            SetServiceStatusEnabledButton(Program.isAdmin);
            // The second service's status is refreshed and its button shown when gateway matches.
            // After logout the button stays visible but disabled.
            if (!string.IsNullOrWhiteSpace(gateway) && gateway.Equals("Adyen", StringComparison.CurrentCultureIgnoreCase))
            {
                SetAdyenServiceStatusText(Program.CheckPaymentServiceStatus(Program.ADYEN_SERVICENAME));
                SetAdyenServiceStatusVisibleButton(true);
                SetAdyenServiceStatusEnabledButton(Program.isAdmin);
            }
            CreateContextMenu();

            // The window is hidden after a successful login and shown after logout or a failed
            // login, subject to keepHidden.
            SetVisible(!Program.isAdmin);

        }
        /// <summary>
        /// Sets _isExit before Close so MainWindow_Closing lets the close through. The tray icon is
        /// hidden and its image cleared so no stale icon is left in the notification area.
        /// </summary>
        public void ExitApplication()
        {
            Program.logger.Information("ExitApplication");
            _isExit = true;
            _notifyIcon.Visible = false;
            _notifyIcon.Icon = null;
            Close();
        }

        private void OpenServiceConfig()
        {
            Program.logger.Information("Opening service configuration");
            ServiceConfigForm serviceConfigForm = new ServiceConfigForm(Program.SERVICENAME);
            // The dialog is modal and owned by this form. An OK result only warns that the running
            // service keeps its old settings until it is restarted.
            if (DialogResult.OK == serviceConfigForm.ShowDialog(this))
            {
                MessageBox.Show("Configuration changes will not take effect until " + Program.SERVICENAME + " is restarted", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OpenClientConfig()
        {
            Program.logger.Information("Opening client configuration");
            ClientConfig clientConfigForm = new ClientConfig();
            // Same flow as OpenServiceConfig, but for the client's own settings, which take effect
            // after this program is restarted.
            if (DialogResult.OK == clientConfigForm.ShowDialog(this))
            {
                MessageBox.Show("Configuration changes will not take effect until " + Program.exeName + " is restarted", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void OpenAdyenConfig()
        {
            Program.logger.Information("Opening adyen configuration");
            AdyenConfigForm adyenForm = new AdyenConfigForm();
            // Same flow for the second service's configuration form, naming ADYEN_SERVICENAME in
            // the warning.
            if (DialogResult.OK == adyenForm.ShowDialog(this))
            {
                MessageBox.Show("Configuration changes will not take effect until " + Program.ADYEN_SERVICENAME + " is restarted", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            Program.logger.Information("MainWindow_Closing");
            // Unless ExitApplication started the close, the close is cancelled and the form hides,
            // which keeps the browser and listener alive.
            if (!_isExit)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Writes Visible directly, bypassing SetVisible, so keepHidden and TopMost are not
        /// applied. It also restores the taskbar entry that DisplayWindow_Load removed.
        /// </summary>
        private void HideOrDisplayWindow()
        {
            ShowInTaskbar = true;
            allowshowdisplay = !allowshowdisplay;
            Visible = allowshowdisplay;
        }

        private void DisplayWindow_ResizeEnd(object sender, EventArgs e)
        {
            // Copies the frame's bounds, because browserFrame is anchored on all sides and
            // stretches with the form while the browser does not.
            Size size = browserFrame.Size;
            chromeBrowser.Size = new Size(size.Width, size.Height);
            chromeBrowser.Location = browserFrame.Location;
            // Sending the frame back keeps the browser drawn on top of it.
            browserFrame.SendToBack();
        }



        private void stopStartService_Click(object sender, EventArgs e)
        {
            // During a sale the button acts as the second device button and sends its current
            // caption as the "B2" value.
            if (SaleInProgress)
            {
                SendButtonRequest("B2", stopStartService.Text);
                return;
            }
            StopStartPaymentService();
        }

        /// <summary>
        /// Asks Program to toggle the service, then re-reads the status text and caption from the
        /// same Program members the constructor uses.
        /// </summary>
        private void StopStartPaymentService()
        {

            Program.StopStartPaymentService(Program.SERVICENAME);
            serviceStatus.Text = Program.CheckPaymentServiceStatus("");
            stopStartService.Text = Program.serviceButtonText;
        }

        /// <summary>
        /// Admin-only test runner. It opens the dialog with the next sequence number; on OK it
        /// stores the cancel parameters and dispatches on transactionType. Each case builds a
        /// JObject and awaits exactly one PaymentClientApi call, and an unmatched type does
        /// nothing.
        /// </summary>
        private async void TestTransaction()
        {
            ++sequenceNumber;
            TestTransactionForm testTransactionForm = new TestTransactionForm(sequenceNumber);
            if (DialogResult.OK == testTransactionForm.ShowDialog(this))
            {
                SetCancelParameters(
                    testTransactionForm.tid,
                    testTransactionForm.gpszServerLoc,
                    testTransactionForm.gpszServerPort,
                    testTransactionForm.opName,
                    testTransactionForm.referenceNumber,
                    testTransactionForm.sequenceNumber);

                // Parses the dialog's ticket text with invariant culture, so "00017" becomes 17.
                // Non-numeric text throws before any request is sent.
                sequenceNumber = Convert.ToInt64(testTransactionForm.sequenceNumber, System.Globalization.CultureInfo.InvariantCulture);
                // The case labels are exact, case-sensitive matches against the dialog's
                // transactionType text.
                switch (testTransactionForm.transactionType)
                {
                    case "Sale":
                        // Starts from the seven common fields. JObject.Add throws if a key already
                        // exists, so these additions must use names the base object lacks.
                        JObject jsonSale = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonSale.Add("tipAmount", testTransactionForm.tipAmount);
                        jsonSale.Add("transactionTaxAmount", testTransactionForm.transactionTaxAmount);
                        jsonSale.Add("salesNumber", testTransactionForm.salesNumber);
                        jsonSale.Add("token", testTransactionForm.tokenTextBox.Text);
                        // manualEntry is sent lower-cased as a string, for example "true", not as
                        // a JSON boolean.
                        jsonSale.Add("invokeManualEntry", testTransactionForm.manualEntry.ToString().ToLower());
                        jsonSale.Add("floorLimit", testTransactionForm.floorLimit);
                        jsonSale.Add("useAVS", testTransactionForm.useAVS);
                        jsonSale.Add("billFirstName", testTransactionForm.billFirstName);
                        jsonSale.Add("billLastName", testTransactionForm.billLastName);
                        jsonSale.Add("billStreet1", testTransactionForm.billStreet1);
                        jsonSale.Add("billStreet2", testTransactionForm.billStreet2);
                        jsonSale.Add("billCity", testTransactionForm.billCity);
                        jsonSale.Add("billState", testTransactionForm.billState);
                        jsonSale.Add("billZipCode", testTransactionForm.billZipCode);
                        jsonSale.Add("numItems", testTransactionForm.SaleItemLength);
                        jsonSale.Add("enableTokenCreation", testTransactionForm.enableTokenCreation);

                        // Each item is formatted into single-quoted JSON text and parsed, which
                        // Json.NET accepts along with the trailing comma. Values go in unescaped,
                        // so they must not contain quotes or backslashes, and every item field
                        // arrives as a string.
                        JArray itemList = new JArray();
                        for (int i = 0; i < testTransactionForm.SaleItemLength; i++)
                        {
                            JObject item = JObject.Parse(
                            string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                @"{{ 'id': '{0}',   
                                            'productCode': '{1}',
                                            'productName': '{2}',
                                            'productDescription': '{3}',
                                            'unitPrice': '{4}',
                                            'quantity': '{5}',
                                            'taxIncludedFlag': '{6}',
                                            'taxAmount' : '{7}',
                                            'totalAmount' : '{8}', }}",
                                    testTransactionForm.Items[i].Id,
                                    testTransactionForm.Items[i].ProductCode,
                                    testTransactionForm.Items[i].ProductName,
                                    testTransactionForm.Items[i].ProductDescription,
                                    testTransactionForm.Items[i].UnitPrice,
                                    testTransactionForm.Items[i].Quantity,
                                    testTransactionForm.Items[i].TaxIncludedFlag,
                                    testTransactionForm.Items[i].TaxAmount,
                                    testTransactionForm.Items[i].TotalAmount
                                    ));
                            itemList.Add(item);
                        }
                        // numItems is always sent, but the items array only when at least one item
                        // exists.
                        if (testTransactionForm.SaleItemLength > 0)
                        {
                            jsonSale.Add("items", itemList);
                        }
                        // customerId is optional and sent only when the dialog field is non-empty.
                        if (testTransactionForm.customerId.Length > 0)
                        {
                            jsonSale.Add("customerId", testTransactionForm.customerId);
                        }

                        // Every case creates its own PaymentClientApi instance for its single
                        // request.
                        PaymentClientApi glueSaleRequest = new PaymentClientApi();
                        await glueSaleRequest.GlueSaleRequest(jsonSale);

                        break;
                    case "Refund":
                        // A refund sends the common fields plus the token and the manual-entry
                        // flag, with no items.
                        JObject jsonRefund = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonRefund.Add("token", testTransactionForm.tokenTextBox.Text);
                        jsonRefund.Add("invokeManualEntry", testTransactionForm.manualEntry.ToString().ToLower());

                        PaymentClientApi glueRefundRequest = new PaymentClientApi();
                        await glueRefundRequest.GlueRefundRequest(jsonRefund);
                        break;

                    case "Reversal":
                        Program.logger.Information("Reversal Test");

                        // transactionAmount is inserted unquoted, so it must format as a JSON
                        // number. paymentType carries the dialog's transactionType text, type
                        // carries reversalType, and timeStamp is taken from the token field.
                        string JSONStringReversal = string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{'pinPadId': '{0}',
                                'invokeManualEntry':'{1}',
                                'serverAddress': '{2}',
                                'serverPort': '{3}',
                                'referenceNumber' : '{4}',
                                'transactionId' : '{5}',
                                'paymentType': '{6}',  
                                'operatorName': '{7}',
                                'transactionAmount': {8},
                                'ticketNumber': '{9}',
                                'type': '{10}',
                                'timeStamp': '{11}',}}",
                        testTransactionForm.tid,
                        testTransactionForm.manualEntry,
                        testTransactionForm.gpszServerLoc,
                        testTransactionForm.gpszServerPort,
                        testTransactionForm.referenceNumber,
                        testTransactionForm.transactionId,
                        testTransactionForm.transactionType,
                        testTransactionForm.opName,
                        testTransactionForm.transactionAmount,
                        testTransactionForm.sequenceNumber,
                        testTransactionForm.reversalType,
                        testTransactionForm.token
                        );

                        JObject jsonReversal = null;
                        try
                        {
                            jsonReversal = JObject.Parse(JSONStringReversal);
                        }
                        catch (Exception ex)
                        {
                            if (ex.GetType().IsSubclassOf(typeof(Exception)))
                            {
                                throw;
                            }
                        }

                        PaymentClientApi glueReversalRequest = new PaymentClientApi();
                        await glueReversalRequest.GlueReversalRequest(jsonReversal);
                        break;

                    case "Transaction Inquiry":

                        // The inquiry carries only server and identity fields; pinPadId and amount
                        // are not sent.
                        string JSONStringInquiry = string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{'serverAddress': '{0}',
                                'serverPort': '{1}',
                                'operatorName': '{2}',
                                'referenceNumber' : '{3}',
                                'ticketNumber' : '{4}'}}",
                        testTransactionForm.gpszServerLoc,
                        testTransactionForm.gpszServerPort,
                        testTransactionForm.opName,
                        testTransactionForm.referenceNumber,
                        testTransactionForm.sequenceNumber
                        );

                        JObject jsonTransactionInquiry = JObject.Parse(JSONStringInquiry);
                        // Reuses dialog fields under other labels, for example
                        // "OperatorName:op1,TicketNumber:tok,MessageCategoryType:code" from
                        // salesNumber, token and bankAuthCode.
                        string QueryParameters = string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"OperatorName:{0},TicketNumber:{1},MessageCategoryType:{2}",
                            testTransactionForm.salesNumber,
                            testTransactionForm.token,
                            testTransactionForm.bankAuthCode
                            );
                        jsonTransactionInquiry.Add("queryParameters", QueryParameters);
                        PaymentClientApi glueTransactionInquiry = new PaymentClientApi();
                        await glueTransactionInquiry.GlueTransactionInquiry(jsonTransactionInquiry);
                        break;

                    case "Token Request":

                        Program.logger.Information("Token Request test");

                        // The second invokeManualEntry is inserted unquoted after ToLower, so
                        // manualEntry must read "True" or "False" to form a valid boolean.
                        JObject jsonTokenRequest = JObject.Parse(
                        string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{   'pinPadId': '{0}',
                                'invokeManualEntry':'{1}',
                                'serverAddress': '{2}',
                                'serverPort': '{3}',
                                'referenceNumber' : '{4}',
                                'invokeManualEntry' : {5},
                                'operatorName' : '{6}'
                                }}",
                                testTransactionForm.tid,
                                testTransactionForm.manualEntry,
                                testTransactionForm.gpszServerLoc,
                                testTransactionForm.gpszServerPort,
                                testTransactionForm.referenceNumber,
                                testTransactionForm.manualEntry.ToLower(),
                                testTransactionForm.opName));

                        if (testTransactionForm.customerId.Length > 0)
                        {
                            jsonTokenRequest.Add("customerId", testTransactionForm.customerId);
                        }

                        PaymentClientApi glueService = new PaymentClientApi();
                        await glueService.GlueTokenRequest(jsonTokenRequest);

                        break;

                    case "Abort":

                        Program.logger.Information("Abort test");


                        // Only the pin pad and server location are needed to abort; the trailing
                        // comma is accepted by the parser.
                        JObject jsonAbortRequest = JObject.Parse(
                        string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{   'pinPadId': '{0}',
                                'serverAddress': '{1}',
                                'serverPort': '{2}',
                                }}",
                                testTransactionForm.tid,
                                testTransactionForm.gpszServerLoc,
                                testTransactionForm.gpszServerPort
                                ));

                        PaymentClientApi glueServiceAbort = new PaymentClientApi();
                        await glueServiceAbort.GlueAbortRequest(jsonAbortRequest);

                        break;

                    case "Pre-Authorization":

                        // Pre-authorization sends the sale-style fields without the manual-entry
                        // and token-creation flags, through GlueAuthorizationRequest.
                        JObject jsonPreAuth = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPreAuth.Add("token", testTransactionForm.tokenTextBox.Text);
                        jsonPreAuth.Add("tipAmount", testTransactionForm.tipAmount);
                        jsonPreAuth.Add("transactionTaxAmount", testTransactionForm.transactionTaxAmount);
                        jsonPreAuth.Add("salesNumber", testTransactionForm.salesNumber);
                        jsonPreAuth.Add("floorLimit", testTransactionForm.floorLimit);
                        jsonPreAuth.Add("useAVS", testTransactionForm.useAVS);
                        jsonPreAuth.Add("billFirstName", testTransactionForm.billFirstName);
                        jsonPreAuth.Add("billLastName", testTransactionForm.billLastName);
                        jsonPreAuth.Add("billStreet1", testTransactionForm.billStreet1);
                        jsonPreAuth.Add("billStreet2", testTransactionForm.billStreet2);
                        jsonPreAuth.Add("billCity", testTransactionForm.billCity);
                        jsonPreAuth.Add("billState", testTransactionForm.billState);
                        jsonPreAuth.Add("billZipCode", testTransactionForm.billZipCode);
                        jsonPreAuth.Add("numItems", testTransactionForm.SaleItemLength);

                        JArray arrayPreAuth = new JArray();
                        for (int i = 0; i < testTransactionForm.SaleItemLength; i++)
                        {
                            JObject item = JObject.Parse(
                            string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                @"{{ 'id': '{0}',   
                                            'productCode': '{1}',
                                            'productName': '{2}',
                                            'productDescription': '{3}',
                                            'unitPrice': '{4}',
                                            'quantity': '{5}',
                                            'taxIncludedFlag': '{6}',
                                            'taxAmount' : '{7}',
                                            'totalAmount' : '{8}', }}",
                                    testTransactionForm.Items[i].Id,
                                    testTransactionForm.Items[i].ProductCode,
                                    testTransactionForm.Items[i].ProductName,
                                    testTransactionForm.Items[i].ProductDescription,
                                    testTransactionForm.Items[i].UnitPrice,
                                    testTransactionForm.Items[i].Quantity,
                                    testTransactionForm.Items[i].TaxIncludedFlag,
                                    testTransactionForm.Items[i].TaxAmount,
                                    testTransactionForm.Items[i].TotalAmount
                                    ));
                            arrayPreAuth.Add(item);
                        }
                        if (testTransactionForm.SaleItemLength > 0)
                        {
                            jsonPreAuth.Add("items", arrayPreAuth);
                        }

                        PaymentClientApi gluePatOpenCheck = new PaymentClientApi();
                        await gluePatOpenCheck.GlueAuthorizationRequest(jsonPreAuth);
                        break;

                    case "Re-Authorization/ TopUp":

                        JObject jsonReAuth = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonReAuth.Add("token", testTransactionForm.tokenTextBox.Text);
                        jsonReAuth.Add("tipAmount", testTransactionForm.tipAmount);
                        jsonReAuth.Add("transactionTaxAmount", testTransactionForm.transactionTaxAmount);
                        jsonReAuth.Add("salesNumber", testTransactionForm.salesNumber);
                        jsonReAuth.Add("floorLimit", testTransactionForm.floorLimit);
                        jsonReAuth.Add("useAVS", testTransactionForm.useAVS);
                        jsonReAuth.Add("billFirstName", testTransactionForm.billFirstName);
                        jsonReAuth.Add("billLastName", testTransactionForm.billLastName);
                        jsonReAuth.Add("billStreet1", testTransactionForm.billStreet1);
                        jsonReAuth.Add("billStreet2", testTransactionForm.billStreet2);
                        jsonReAuth.Add("billCity", testTransactionForm.billCity);
                        jsonReAuth.Add("billState", testTransactionForm.billState);
                        jsonReAuth.Add("billZipCode", testTransactionForm.billZipCode);
                        jsonReAuth.Add("numItems", testTransactionForm.SaleItemLength);
                        // Apart from the case label, this flag is what sets the request apart from
                        // the Pre-Authorization case, which uses the same fields and the same API
                        // call.
                        jsonReAuth.Add("reAuth", true);

                        JArray arrayReAuth = new JArray();
                        for (int i = 0; i < testTransactionForm.SaleItemLength; i++)
                        {
                            JObject item = JObject.Parse(
                            string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                @"{{ 'id': '{0}',   
                                            'productCode': '{1}',
                                            'productName': '{2}',
                                            'productDescription': '{3}',
                                            'unitPrice': '{4}',
                                            'quantity': '{5}',
                                            'taxIncludedFlag': '{6}',
                                            'taxAmount' : '{7}',
                                            'totalAmount' : '{8}', }}",
                                    testTransactionForm.Items[i].Id,
                                    testTransactionForm.Items[i].ProductCode,
                                    testTransactionForm.Items[i].ProductName,
                                    testTransactionForm.Items[i].ProductDescription,
                                    testTransactionForm.Items[i].UnitPrice,
                                    testTransactionForm.Items[i].Quantity,
                                    testTransactionForm.Items[i].TaxIncludedFlag,
                                    testTransactionForm.Items[i].TaxAmount,
                                    testTransactionForm.Items[i].TotalAmount
                                    ));
                            arrayReAuth.Add(item);
                        }
                        if (testTransactionForm.SaleItemLength > 0)
                        {
                            jsonReAuth.Add("items", arrayReAuth);
                        }

                        PaymentClientApi glueAuthorization = new PaymentClientApi();
                        await glueAuthorization.GlueAuthorizationRequest(jsonReAuth);
                        break;

                    case "Completion":

                        // A completion sends capture true, transactionId and bankAuthCode, and
                        // takes the token from the token field rather than the token text box.
                        JObject jsonCompletion = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonCompletion.Add("tipAmount", testTransactionForm.tipAmount);
                        jsonCompletion.Add("transactionTaxAmount", testTransactionForm.transactionTaxAmount);
                        jsonCompletion.Add("salesNumber", testTransactionForm.salesNumber);
                        jsonCompletion.Add("transactionId", testTransactionForm.transactionId);
                        jsonCompletion.Add("bankAuthCode", testTransactionForm.bankAuthCode);
                        jsonCompletion.Add("token", testTransactionForm.token);
                        jsonCompletion.Add("capture", true);
                        jsonCompletion.Add("floorLimit", testTransactionForm.floorLimit);

                        jsonCompletion.Add("numItems", testTransactionForm.SaleItemLength);

                        JArray arrayCompletion = new JArray();
                        for (int i = 0; i < testTransactionForm.SaleItemLength; i++)
                        {
                            JObject item = JObject.Parse(
                            string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                @"{{ 'id': '{0}',   
                                            'productCode': '{1}',
                                            'productName': '{2}',
                                            'productDescription': '{3}',
                                            'unitPrice': '{4}',
                                            'quantity': '{5}',
                                            'taxIncludedFlag': '{6}',
                                            'taxAmount' : '{7}',
                                            'totalAmount' : '{8}', }}",
                                    testTransactionForm.Items[i].Id,
                                    testTransactionForm.Items[i].ProductCode,
                                    testTransactionForm.Items[i].ProductName,
                                    testTransactionForm.Items[i].ProductDescription,
                                    testTransactionForm.Items[i].UnitPrice,
                                    testTransactionForm.Items[i].Quantity,
                                    testTransactionForm.Items[i].TaxIncludedFlag,
                                    testTransactionForm.Items[i].TaxAmount,
                                    testTransactionForm.Items[i].TotalAmount
                                    ));
                            arrayCompletion.Add(item);
                        }
                        // Unlike the other cases, the items array is always sent, even when it is
                        // empty.
                        jsonCompletion.Add("items", arrayCompletion);

                        PaymentClientApi glueAuthorizationCompletion = new PaymentClientApi();
                        await glueAuthorizationCompletion.GlueAuthorizationRequest(jsonCompletion);

                        break;

                    case "Cancel":

                        Program.logger.Information("Cancel Token Request test");

                        // paymentAccountId is fixed at 0, and the request goes to
                        // GlueTokenDeleteRequest.
                        JObject jsonCancelRequest = JObject.Parse(
                        string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{   'pinPadId': '{0}',
                                'invokeManualEntry':'{1}',
                                'serverAddress': '{2}',
                                'serverPort': '{3}',
                                'referenceNumber' : '{4}',
                                'invokeManualEntry' : {5},
                                'paymentAccountId' : {6}
                                }}",
                                testTransactionForm.tid,
                                testTransactionForm.manualEntry,
                                testTransactionForm.gpszServerLoc,
                                testTransactionForm.gpszServerPort,
                                testTransactionForm.referenceNumber,
                                testTransactionForm.manualEntry.ToLower(), 0));

                        PaymentClientApi glueCancel = new PaymentClientApi();
                        await glueCancel.GlueTokenDeleteRequest(jsonCancelRequest);
                        break;

                    case "Ping":
                        // A ping carries only the server address and port.
                        JObject jsonPingRequest = JObject.Parse(
                        string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{'serverAddress': '{0}',
                                'serverPort': '{1}' }}",
                                testTransactionForm.gpszServerLoc,
                                testTransactionForm.gpszServerPort));

                        PaymentClientApi gluePingRequest = new PaymentClientApi();
                        await gluePingRequest.GluePingRequest(jsonPingRequest);
                        break;

                    case "GlobalPaymentService Payment":
                        JObject jsonPayment = MakeJSONFromTestTransactionForm(testTransactionForm);

                        // A fixed one-item cart whose unitPrice is the transaction amount. The
                        // array text is inserted unquoted as cartItems in the next template.
                        string lineItemString = string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"[{{   'productDescription': 'Unlimited Pass',
                                            'productName': 'Adult Unlimited Pass',
                                            'productSKU': 'Adu/Pas/Adu/Unl',
                                            'quantity': 1,
                                            'taxAmount': 0,
                                            'taxIncluded': true,
                                            'unitPrice' : '{0}' }}]", testTransactionForm.transactionAmount);

                        // authTotal and payment_index are unquoted, so both must format as JSON
                        // numbers; feeTotal is fixed at 0.
                        JObject gps = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{  'authTotal': {0},
                    'feeTotal':0,
                    'cartItems': {1},
                    'customerId': '{2}',   
                    'paymentReference': '{3}',
                    'payment_index': {4},
                    'recurring_type': '{5}',
                    'offlineAuthId': '{6}'}}", testTransactionForm.transactionAmount, lineItemString, testTransactionForm.customerId,
                            testTransactionForm.paymentReference, testTransactionForm.paymentIndex, testTransactionForm.recurringType, testTransactionForm.offlineAuthId));

                        // totalInstallmentCount is added only when recurringType is "install" in
                        // any letter case.
                        if (testTransactionForm.recurringType.Equals("install", StringComparison.OrdinalIgnoreCase))
                        {
                            gps.Add("totalInstallmentCount", testTransactionForm.totalInstallments);
                        }

                        // The nested object travels inside an ordinary sale request, since
                        // GlueSaleRequest sends it.
                        jsonPayment.Add("gpsSubsequentPaymentRequest", gps);
                        jsonPayment.Add("token", testTransactionForm.token);

                        PaymentClientApi glueGpsSubsequentPaymentRequest = new PaymentClientApi();
                        await glueGpsSubsequentPaymentRequest.GlueSaleRequest(jsonPayment);
                        break;

                    case "GlobalPaymentService Refund":
                        JObject jsonRefundGPS = MakeJSONFromTestTransactionForm(testTransactionForm);
                        // The refund details nest under gpRefundPaymentRequest with taxReferenceid
                        // fixed at 0 and amount unquoted.
                        JObject jsonGPS = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{  'amount': {0},
                    'taxReferenceid':0,
                    'paymentReference': '{1}',
                    'offlineAuthId' : '{2}'}}", testTransactionForm.transactionAmount, testTransactionForm.paymentReference, testTransactionForm.offlineAuthId));

                        jsonRefundGPS.Add("gpRefundPaymentRequest", jsonGPS);
                        jsonRefundGPS.Add("token", testTransactionForm.token);


                        PaymentClientApi re = new PaymentClientApi();
                        await re.GlueRefundRequest(jsonRefundGPS);
                        break;

                    case "GlobalPaymentService Void":
                        // authId comes from the bankAuthCode field and type from reversalType.
                        JObject jsonVoidGPS = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{ 'serverAddress': '{0}',
                                'serverPort': '{1}',
                                'paymentReference' : '{2}',
                                'authId' : '{3}',
                                'type' : '{4}'}}", testTransactionForm.gpszServerLoc, testTransactionForm.gpszServerPort, testTransactionForm.paymentReference,
                                testTransactionForm.bankAuthCode, testTransactionForm.reversalType));

                        PaymentClientApi voidGPS = new PaymentClientApi();
                        await voidGPS.GlueVoidRequest(jsonVoidGPS);
                        break;

                    case "Forward Offline Transaction":
                        // Sent as a sale request carrying action "forward" and initializeOffline
                        // true rather than card data.
                        JObject jsonForwardOffline = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{   'action': 'forward',
                                'operatorName':'{0}',                                     
                                'serverAddress': '{1}',
                                'serverPort': '{2}',
                                'referenceNumber' : '{3}',
                                'initializeOffline' : true }}", testTransactionForm.opName, testTransactionForm.gpszServerLoc, testTransactionForm.gpszServerPort,
                                testTransactionForm.referenceNumber));

                        if (testTransactionForm.customerId.Length > 0)
                        {
                            jsonForwardOffline.Add("customerId", testTransactionForm.customerId);
                        }

                        PaymentClientApi glueSale = new PaymentClientApi();
                        await glueSale.GlueSaleRequest(jsonForwardOffline);

                        break;

                    case "Get Count of Offline Transactions":
                        // Only the operator and server location are sent to ask for the offline
                        // count.
                        JObject jsonGetCountOfflineTransactions = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{ 'operatorName':'{0}',                                     
                                'serverAddress': '{1}',
                                'serverPort': '{2}'}}", testTransactionForm.opName, testTransactionForm.gpszServerLoc, testTransactionForm.gpszServerPort
                                ));

                        PaymentClientApi gluePingService = new PaymentClientApi();
                        await gluePingService.GlueOfflineTransactionCountRequest(jsonGetCountOfflineTransactions);

                        break;

                    case "Store Request File To GPS":

                        JObject jsonOfflineTransaction = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{ 'operatorName':'{0}',                                     
                                'serverAddress': '{1}',
                                'serverPort': '{2}'}}", testTransactionForm.opName, testTransactionForm.gpszServerLoc, testTransactionForm.gpszServerPort
                                ));
                        // The token field doubles as the request file location, added only when it
                        // is not blank.
                        if(!string.IsNullOrWhiteSpace(testTransactionForm.token))
                        {
                            jsonOfflineTransaction.Add("RequestFileLocation", testTransactionForm.token);

                        }
                        PaymentClientApi glueOfflineTrans = new PaymentClientApi();
                        await glueOfflineTrans.GlueStoreToGPSRequest(jsonOfflineTransaction);

                        break;

                    case "Store Request Object To GPS":

                        
                        // Values are filled by position, not by meaning. For example, TerminalId
                        // takes opName, CaptureAmount takes tipAmount and MaskedPan takes
                        // transactionId. Reordering either list changes which dialog field lands
                        // under which key.
                        JObject jsonOfflineStore = JObject.Parse(string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            @"{{ 'TerminalId':'{0}',                                     
                                'serverAddress': '{1}',
                                'serverPort': '{2}',
                                'AuthAmount': '{3}',
                                'CaptureAmount': '{4}',
                                'CardExpiryDate': '{5}',
                                'CardType': '{6}',
                                'MaskedPan': '{7}',
                                'Token': '{8}',
                                'PaymentStatus': '{9}',
                                'Recurring': '{10}',
                                'DccUsed': '{11}',
                                'DeviceTxnType': '{12}',
                                'PaymentMethod': '{13}',
                                'ReceiptTxnReference': '{14}',
                                'PaymentTime': '{15}',
                                'DevicePaymentResult': '{16}',
                                'GatewayTxnReference': '{17}',
                                'PaymentReference': '{18}',
                                'OfflineAuthId': '{19}',
                                'PaymentIndex': '{20}',
                                'CustomerId': '{21}',
                                'ApprovalCode': '{22}',
                                'ClientTxnReference': '{23}',
                                'EwalletType': '{24}',
                                'OrderId': '{25}',
                                'InstrumentId': '{26}'}}",
                                testTransactionForm.opName,
                                testTransactionForm.gpszServerLoc,
                                testTransactionForm.gpszServerPort,
                                testTransactionForm.transactionAmount,
                                testTransactionForm.tipAmount,
                                testTransactionForm.salesNumber,
                                testTransactionForm.referenceNumber,
                                testTransactionForm.transactionId,
                                testTransactionForm.token,
                                testTransactionForm.bankAuthCode,
                                testTransactionForm.useAVS,
                                testTransactionForm.enableTokenCreation,
                                testTransactionForm.billFirstName,
                                testTransactionForm.billLastName,
                                testTransactionForm.billStreet1,
                                testTransactionForm.billStreet2,
                                testTransactionForm.billCity,
                                testTransactionForm.billZipCode,
                                testTransactionForm.paymentReference,
                                testTransactionForm.offlineAuthId,
                                testTransactionForm.paymentIndex,
                                testTransactionForm.customerId,
                                testTransactionForm.posId,
                                testTransactionForm.filterKey,
                                testTransactionForm.lookupKey,
                                testTransactionForm.paymentIdKey,
                                testTransactionForm.requestId
                                ));
                        PaymentClientApi glueOfflineStore = new PaymentClientApi();
                        await glueOfflineStore.GlueGlobalPaymentStoreExternalTransaction(jsonOfflineStore);

                        break;


                    case "PAT Open Check":
                        JObject jsonPatOpenCheck = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPatOpenCheck.Add("posId", testTransactionForm.posId);
                        jsonPatOpenCheck.Add("filterKey", testTransactionForm.filterKey);
                        jsonPatOpenCheck.Add("lookupKey", testTransactionForm.lookupKey);
                        jsonPatOpenCheck.Add("totalAmount", testTransactionForm.totalAmount);
                        jsonPatOpenCheck.Add("amountDue", testTransactionForm.amountDue);
                        // tipableAmount takes the dialog's otherAmount, and invoiceNumber, set
                        // next, takes salesNumber.
                        jsonPatOpenCheck.Add("tipableAmount", testTransactionForm.otherAmount);
                        jsonPatOpenCheck.Add("invoiceNumber", testTransactionForm.salesNumber);
                        jsonPatOpenCheck.Add("sellingName", Program.SERVICENAME);
                        jsonPatOpenCheck.Add("sellingVersion", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                        jsonPatOpenCheck.Add("numItems", testTransactionForm.SaleItemLength);

                        JArray arrayPatOpenCheck = new JArray();
                        for (int i = 0; i < testTransactionForm.SaleItemLength; i++)
                        {
                            JObject item = JObject.Parse(
                            string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                @"{{ 'id': '{0}',   
                                            'productCode': '{1}',
                                            'productName': '{2}',
                                            'productDescription': '{3}',
                                            'unitPrice': '{4}',
                                            'quantity': '{5}',
                                            'taxIncludedFlag': '{6}',
                                            'taxAmount' : '{7}',
                                            'totalAmount' : '{8}', }}",
                                    testTransactionForm.Items[i].Id,
                                    testTransactionForm.Items[i].ProductCode,
                                    testTransactionForm.Items[i].ProductName,
                                    testTransactionForm.Items[i].ProductDescription,
                                    testTransactionForm.Items[i].UnitPrice,
                                    testTransactionForm.Items[i].Quantity,
                                    testTransactionForm.Items[i].TaxIncludedFlag,
                                    testTransactionForm.Items[i].TaxAmount,
                                    testTransactionForm.Items[i].TotalAmount
                                    ));
                            arrayPatOpenCheck.Add(item);
                        }
                        if (testTransactionForm.SaleItemLength > 0)
                        {
                            jsonPatOpenCheck.Add("items", arrayPatOpenCheck);
                        }

                        PaymentClientApi gluePATOpenCheckRequest = new PaymentClientApi();
                        await gluePATOpenCheckRequest.GluePATOpenCheckRequest(jsonPatOpenCheck);
                        break;

                    case "PAT Close Check":
                        // Closing a check needs only the common fields plus posId.
                        JObject jsonPatCloseCheck = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPatCloseCheck.Add("posId", testTransactionForm.posId);

                        PaymentClientApi gluePATCloseCheck = new PaymentClientApi();
                        await gluePATCloseCheck.GluePATCloseCheckRequest(jsonPatCloseCheck);
                        break;

                    case "PAT Add Payment":
                        // paymentAmount takes otherAmount, while the new totals come from
                        // totalAmount and amountDue.
                        JObject jsonPatAddPayment = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPatAddPayment.Add("posId", testTransactionForm.posId);
                        jsonPatAddPayment.Add("newTotalAmount", testTransactionForm.totalAmount);
                        jsonPatAddPayment.Add("newAmountDue", testTransactionForm.amountDue);
                        jsonPatAddPayment.Add("paymentIdKey", testTransactionForm.paymentIdKey);
                        jsonPatAddPayment.Add("paymentType", testTransactionForm.paymentType);
                        jsonPatAddPayment.Add("paymentAmount", testTransactionForm.otherAmount);
                        jsonPatAddPayment.Add("requestId", testTransactionForm.requestId);

                        PaymentClientApi gluePATAddPaymentRequest = new PaymentClientApi();
                        await gluePATAddPaymentRequest.GluePATAddPaymentRequest(jsonPatAddPayment);
                        break;

                    case "PAT Get Payments":
                        JObject jsonPatGetPayments = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPatGetPayments.Add("posId", testTransactionForm.posId);

                        PaymentClientApi gluePATGetEscrowedPaymentsRequest = new PaymentClientApi();
                        await gluePATGetEscrowedPaymentsRequest.GluePATGetEscrowedPaymentsRequest(jsonPatGetPayments);
                        break;

                    case "PAT Acknowledge Payments":
                        JObject jsonPatAcknowledgePayments = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPatAcknowledgePayments.Add("posId", testTransactionForm.posId);
                        jsonPatAcknowledgePayments.Add("newAmountDue", testTransactionForm.amountDue);
                        jsonPatAcknowledgePayments.Add("newTotalAmount", testTransactionForm.totalAmount);
                        // paymentIdKeys is sent as a single string, whatever the dialog field
                        // holds.
                        jsonPatAcknowledgePayments.Add("paymentIdKeys", testTransactionForm.paymentIdKey);

                        PaymentClientApi gluePATAcknowledgeEscrowedPaymentsRequest = new PaymentClientApi();
                        await gluePATAcknowledgeEscrowedPaymentsRequest.GluePATAcknowledgeEscrowedPaymentsRequest(jsonPatAcknowledgePayments);
                        break;

                    case "PAT Get and Acknowledge Payments":
                        JObject jsonPatGetAndAcknowledgePayments = MakeJSONFromTestTransactionForm(testTransactionForm);
                        jsonPatGetAndAcknowledgePayments.Add("posId", testTransactionForm.posId);
                        // The key here is "TotalAmount" with a capital T, unlike the other cases.
                        jsonPatGetAndAcknowledgePayments.Add("TotalAmount", testTransactionForm.totalAmount);

                        PaymentClientApi gluePATGetPaymentsRequest = new PaymentClientApi();
                        await gluePATGetPaymentsRequest.GluePATGetPaymentsRequest(jsonPatGetAndAcknowledgePayments);
                        break;
                    case "SVC Create Card":
                        // Card-based stored-value calls send the token field as cardNumber and
                        // bankAuthCode as pin. Capture, reversal and cancel send the token field
                        // as paymentReference instead.
                        JObject SVCCreateCard = MakeJSONFromTestTransactionForm(testTransactionForm);
                        PaymentClientApi glueSVCCreateCard = new PaymentClientApi();
                        await glueSVCCreateCard.GlueCreateRegisterSVCRequest(SVCCreateCard);
                        break;

                    case "SVC Activate Card":
                        JObject SVCActivateCard = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCActivateCard.Add("cardNumber", testTransactionForm.token);
                        SVCActivateCard.Add("pin", testTransactionForm.bankAuthCode);
                        PaymentClientApi glueSVCActivateCard = new PaymentClientApi();
                        await glueSVCActivateCard.GlueActivateSVC(SVCActivateCard);
                        break;

                    case "SVC PreAuth":
                        JObject SVCPreAuth = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCPreAuth.Add("cardNumber", testTransactionForm.token);
                        SVCPreAuth.Add("pin", testTransactionForm.bankAuthCode);
                        PaymentClientApi glueSVCPreAuth = new PaymentClientApi();
                        await glueSVCPreAuth.GluePreAuthSVC(SVCPreAuth);
                        break;

                    case "SVC Capture":
                        JObject SVCCapture = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCCapture.Add("paymentReference", testTransactionForm.token);
                        PaymentClientApi glueSVCCapture = new PaymentClientApi();
                        await glueSVCCapture.GlueCaptureSVC(SVCCapture);
                        break;

                    case "SVC Sale":
                        JObject SVCSale = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCSale.Add("cardNumber", testTransactionForm.token);
                        SVCSale.Add("pin", testTransactionForm.bankAuthCode);
                        PaymentClientApi glueSVCSale = new PaymentClientApi();
                        await glueSVCSale.GlueSaleSVC(SVCSale);
                        break;

                    case "SVC Reversal":
                        JObject SVCReversal = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCReversal.Add("paymentReference", testTransactionForm.token);
                        PaymentClientApi glueSVCReversal = new PaymentClientApi();
                        await glueSVCReversal.GlueReversalSVC(SVCReversal);
                        break;

                    case "SVC Balance Inquiry":
                        JObject SVCBalanceInquiry = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCBalanceInquiry.Add("cardNumber", testTransactionForm.token);
                        SVCBalanceInquiry.Add("pin", testTransactionForm.bankAuthCode);
                        PaymentClientApi glueSVCBalanceInquiry = new PaymentClientApi();
                        await glueSVCBalanceInquiry.GlueBalanceInquirySVC(SVCBalanceInquiry);
                        break;

                    case "SVC Reload":
                        JObject SVCReload = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCReload.Add("cardNumber", testTransactionForm.token);
                        SVCReload.Add("pin", testTransactionForm.bankAuthCode);
                        PaymentClientApi glueSVCReload = new PaymentClientApi();
                        await glueSVCReload.GlueReloadSVC(SVCReload);
                        break;

                    case "SVC Cancel Card":
                        JObject SVCCancel = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCCancel.Add("paymentReference", testTransactionForm.token);
                        PaymentClientApi glueSVCCancel = new PaymentClientApi();
                        await glueSVCCancel.GlueCancelSVC(SVCCancel);
                        break;

                    case "SVC Cash Back":
                        JObject SVCCashBack = MakeJSONFromTestTransactionForm(testTransactionForm);
                        SVCCashBack.Add("cardNumber", testTransactionForm.token);
                        SVCCashBack.Add("pin", testTransactionForm.bankAuthCode);
                        PaymentClientApi glueSVCCashBack = new PaymentClientApi();
                        await glueSVCCashBack.GlueCashBackSVC(SVCCashBack);
                        break;

                    case "CardRead":
                        // The card read uses the dialog's sequence number as ticketNumber.
                        JObject jsonCardReadRequest = JObject.Parse(
                        string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                @"{{'serverAddress': '{0}',
                                'serverPort': '{1}',
                                'pinPadId': '{2}',
                                'ticketNumber': '{3}',
                                'referenceNumber' : '{4}',
                                'operatorName': '{5}'}}",
                                testTransactionForm.gpszServerLoc,
                                testTransactionForm.gpszServerPort,
                                testTransactionForm.tid,
                                testTransactionForm.sequenceNumber,
                                testTransactionForm.referenceNumber,
                                testTransactionForm.opName));

                        PaymentClientApi glueCardReadRequest = new PaymentClientApi();
                        await glueCardReadRequest.GlueCardReadRequest(jsonCardReadRequest);
                        break;

                    case "Create appsettings.json File":
                        // With saveFile false the form edits values without writing them to disk.
                        // Its dialog result is ignored, so the values below are read whether the
                        // operator pressed OK or Cancel.
                        ServiceConfigForm serviceConfigForm = new ServiceConfigForm(Program.SERVICENAME);
                        serviceConfigForm.saveFile = false;
                        serviceConfigForm.ShowDialog(this);
                        Logging logging = serviceConfigForm.serviceConfig.paymentServiceConfig.logging;
                        PaymentCommonConfig paymentCommonConfig = serviceConfigForm.serviceConfig.paymentServiceConfig.paymentCommonConfig;
                        GlobalPaymentServiceConfig globalPaymentService = serviceConfigForm.serviceConfig.paymentServiceConfig.globalPaymentService;
                        GlobalPaymentServiceSVCConfig globalPaymentServiceSVC = serviceConfigForm.serviceConfig.paymentServiceConfig.globalPaymentServiceSVC;
                        ThreeCxPayment threeCxPayment = serviceConfigForm.serviceConfig.paymentServiceConfig.threeCxPayment;
                        TriPos triPos = serviceConfigForm.serviceConfig.paymentServiceConfig.triPos;
                        FreedomPay freedomPay = serviceConfigForm.serviceConfig.paymentServiceConfig.freedomPay;
                        AdyenPayment adyenPayment = serviceConfigForm.serviceConfig.paymentServiceConfig.adyen;
                        WindcavePayment windcave = serviceConfigForm.serviceConfig.paymentServiceConfig.windcave;

                        // A flat template of 87 placeholders (0 to 86) built from every config
                        // section. Only path fields have backslashes doubled, so C:\Logs is
                        // written as C:\\Logs and parses back to C:\Logs; other values go in
                        // unescaped.
                        JObject jsonCreateOPSAppSettingsRequest = JObject.Parse(
                        string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                 @"{{'Location': '{0}',
                    'opsLogFileDays': '{1}',
                    'Port': '{2}',
                    'Gateway': '{3}',
                    'MonitorUtility' : '{4}',
                    'Timeout': '{5}',
                    'CertificateSubjectName': '{6}',
                    'clientId': '{7}',
                    'clientSecret': '{8}',
                    'tokenBaseUrl': '{9}',
                    'baseUrl' : '{10}',
                    'norrotixPassportClient': '{11}',
                    'encryptAndSave': '{12}',
                    'enableSVC': '{13}',
                    'enableGpsCheck': '{14}',
                    'gpsCheckInterval': '{15}',
                    'saveRequestToOPS': '{16}',
                    'opsLocalFileDays' : '{17}',
                    'enableOpsPolling': '{18}',
                    'opsPollingInterval': '{19}',
                    'svcClientId': '{20}',
                    'svcClientSecret' : '{21}',
                    'svcTokenBaseUrl': '{22}',
                    'svcBaseUrl': '{23}',
                    'svcNorrotixPassportClient': '{24}',
                    'svcMerchantId': '{25}',
                    'svcEncryptAndSave': '{26}',
                    'SVCenabled' : '{27}',
                    'EMVTerminal': '{28}',
                    'TID': '{29}',
                    'RequesterLocationID': '{30}',
                    'Channel': '{31}',
                    'URL': '{32}',
                    'DataLink': '{33}',
                    'EnablePayAtTable': '{34}',
                    'PayAtTablePortListener': '{35}',
                    'PayAtTableIPListener': '{36}',
                    'MerchantId' : '{37}',
                    'PingPinPad': '{38}',
                    'UseHandshake': '{39}',
                    'serverAddress': '{40}',
                    'serverPort': '{41}',
                    'Address': '{42}',
                    'TriPosPort': '{43}',
                    'ConfigFile': '{44}',
                    'ContentType': '{45}',
                    'ApplicationId': '{46}',
                    'AllowDebit': '{47}',
                    'PartialAuth': '{48}',
                    'CheckDuplicate': '{49}',
                    'ConfirmOriginalAmount': '{50}',
                    'SupportGiftCard': '{51}',
                    'AllowManual': '{52}',
                    'MarketCode': '{53}',
                    'PromptForSignature': '{54}',
                    'SignatureThreshold': '{55}',
                    'LaneId': '{56}',
                    'certTransaction': '{57}',
                    'certServices': '{58}',
                    'certReporting': '{59}',
                    'prodTransaction': '{60}',
                    'prodServices': '{61}',
                    'prodReporting': '{62}',
                    'FreedomAddress': '{63}',
                    'FreedomPort': '{64}',
                    'FreedomConfigFile': '{65}',
                    'RequestTimeout': '{66}',
                    'FreedomLaneId': '{67}',
                    'FreedomMerchantId': '{68}',
                    'storeId': '{69}',
                    'terminalId': '{70}',
                    'workstationId': '{71}',
                    'FreedomPartialAuth': '{72}',
                    'PayAtTableEnable': '{73}',
                    'PayAtTablePort': '{74}',
                    'PayAtTableURL': '{75}',
                    'Environment': '{76}',
                    'AdyenTerminalID': '{77}',
                    'Merchant': '{78}',
                    'AdyenUrl': '{79}',
                    'EncyptionKeyIdentifier': '{80}',
                    'EncyptionKeyPassphrase': '{81}',
                    'EncyptionKeyVersion': '{82}',
                    'Currency': '{83}',
                    'AdyenEncryptAndSave': '{84}',
                    'AdyenMerchantId': '{85}',
                    'AdyenPartialAuth': '{86}'}}", 
                    logging.Location.Replace(@"\", @"\\"),
                    logging.opsLogFileDays,
                    paymentCommonConfig.Port,
                    paymentCommonConfig.Gateway,
                    paymentCommonConfig.MonitorUtility.Replace(@"\", @"\\"),
                    paymentCommonConfig.Timeout,
                    paymentCommonConfig.CertificateSubjectName,
                    globalPaymentService.clientId,
                    globalPaymentService.clientSecret,
                    globalPaymentService.tokenBaseUrl,
                    globalPaymentService.baseUrl,
                    globalPaymentService.norrotixPassportClient,
                    globalPaymentService.encryptAndSave,
                    globalPaymentService.enableSVC,
                    globalPaymentService.enableGpsCheck,
                    globalPaymentService.gpsCheckInterval,
                    globalPaymentService.saveRequestToOPS,
                    globalPaymentService.opsLocalFileDays,
                    globalPaymentService.enableOpsPolling,
                    globalPaymentService.opsPollingInterval,
                    globalPaymentServiceSVC.clientId,
                    globalPaymentServiceSVC.clientSecret,
                    globalPaymentServiceSVC.tokenBaseUrl,
                    globalPaymentServiceSVC.baseUrl,
                    globalPaymentServiceSVC.norrotixPassportClient,
                    globalPaymentServiceSVC.merchantId,
                    globalPaymentServiceSVC.encryptAndSave,
                    globalPaymentServiceSVC.SVCenabled,
                    threeCxPayment.EMVTerminal,
                    threeCxPayment.TID,
                    threeCxPayment.RequesterLocationID,
                    threeCxPayment.Channel,
                    threeCxPayment.URL,
                    threeCxPayment.DataLink,
                    threeCxPayment.EnablePayAtTable,
                    threeCxPayment.PayAtTablePortListener,
                    threeCxPayment.PayAtTableIPListener,
                    threeCxPayment.MerchantId,
                    threeCxPayment.PingPinPad,
                    threeCxPayment.UseHandshake,
                    testTransactionForm.gpszServerLoc,
                    testTransactionForm.gpszServerPort,
                    triPos.Address,
                    triPos.Port,
                    triPos.ConfigFile.Replace(@"\", @"\\"),
                    triPos.ContentType,
                    triPos.ApplicationId,
                    triPos.AllowDebit,
                    triPos.PartialAuth,
                    triPos.CheckDuplicate,
                    triPos.ConfirmOriginalAmount,
                    triPos.SupportGiftCard,
                    triPos.AllowManual,
                    triPos.MarketCode,
                    triPos.PromptForSignature,
                    triPos.SignatureThreshold,
                    triPos.LaneId,
                    triPos.xmlXsds.cert.Transaction,
                    triPos.xmlXsds.cert.Services,
                    triPos.xmlXsds.cert.Reporting,
                    triPos.xmlXsds.production.Transaction,
                    triPos.xmlXsds.production.Services,
                    triPos.xmlXsds.production.Reporting,
                    freedomPay.Address,
                    freedomPay.Port,
                    freedomPay.ConfigFile.Replace(@"\", @"\\"),
                    freedomPay.RequestTimeout,
                    freedomPay.LaneId,
                    freedomPay.MerchantId,
                    freedomPay.storeId,
                    freedomPay.terminalId,
                    freedomPay.workstationId,
                    freedomPay.partialAuth,
                    freedomPay.PayAtTableEnable,
                    freedomPay.PayAtTablePort,
                    freedomPay.PayAtTableURL,
                    adyenPayment.Environment,
                    adyenPayment.TerminalID,
                    adyenPayment.Merchant,
                    adyenPayment.Url,
                    adyenPayment.EncyptionKeyIdentifier,
                    adyenPayment.EncyptionKeyPassphrase,
                    adyenPayment.EncyptionKeyVersion,
                    adyenPayment.Currency,
                    adyenPayment.encryptAndSave,
                    adyenPayment.MerchantId,
                    adyenPayment.PartialAuth
                    ));

                        // serverAddress and serverPort come from the test dialog, not from the
                        // configuration, so the request goes wherever the dialog points.
                        PaymentClientApi glueCreateOPSAppSettingsRequest = new PaymentClientApi();
                        await glueCreateOPSAppSettingsRequest.GlueCreateOPSAppSettingsFileRequest(jsonCreateOPSAppSettingsRequest);
                        break;
                    case "Windcave Receipt Reprinting":
                        // Uses string interpolation instead of string.Format; values are still
                        // inserted unescaped between single quotes.
                        JObject jsonWindcaveReceiptReprinting = 
                            JObject.Parse(
                            $@"{{'serverAddress': '{testTransactionForm.gpszServerLoc}',
                                'serverPort': '{testTransactionForm.gpszServerPort}',
                                'referenceNumber': '{testTransactionForm.referenceNumber}',
                                'duplicateFlag': '{testTransactionForm.duplicateFlag}',
                                'receiptType': '{testTransactionForm.receiptType}' }}"
                            );
                        PaymentClientApi PaymentClientApi = new PaymentClientApi();
                        await PaymentClientApi.GlueWindcaveReceiptRequest(jsonWindcaveReceiptReprinting);
	                break;
                }
            }
        }
        /// <summary>
        /// Builds the seven fields most cases start from. transactionAmount is unquoted and must
        /// format as a JSON number, and ticketNumber comes from the dialog's sequence number.
        /// </summary>
        private JObject MakeJSONFromTestTransactionForm(TestTransactionForm trForm)
        {
            JObject json = JObject.Parse(
            string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                    @"{{   'pinPadId': '{0}',
                'transactionAmount':{1},
                'operatorName':'{2}',                                     
                'serverAddress': '{3}',
                'serverPort': '{4}',
                'referenceNumber' : '{5}',
                'ticketNumber' : '{6}' }}",
                trForm.tid,
                trForm.transactionAmount,
                trForm.opName,
                trForm.gpszServerLoc,
                trForm.gpszServerPort,
                trForm.referenceNumber,
                trForm.sequenceNumber));

            return json;
        }
        private void DisplayWindow_MouseHover(object sender, EventArgs e)
        {
            // Converts the cursor position to client coordinates so GetChildAtPoint can find the
            // control under it.
            Point pt = PointToClient(Cursor.Position);

            Control child = GetChildAtPoint(pt);
            if (null == child)
            {
                return;
            }

            RoundedBorders.RoundedButton btn = child as RoundedBorders.RoundedButton;
            // Only stopStartService gets this tooltip handling; other children are ignored.
            if (null != btn && this.stopStartService == btn)
            {
                string caption = this.serviceButtonToolTip.GetToolTip(btn);
                if (null != caption && caption.Length > 0)
                {
                    // A disabled button shows its tooltip, centred on the button, for 1000 ms;
                    // this mainly tells non-admins why it cannot be pressed.
                    if (null != btn && !btn.Enabled)
                    {
                        this.serviceButtonToolTip.Tag = btn;
                        this.serviceButtonToolTip.Show(caption, btn,
                            btn.Width / 2, btn.Height / 2, 1000);
                    }
                    // An enabled button has its tooltip hidden.
                    if (null != btn && btn.Enabled)
                    {

                        this.serviceButtonToolTip.Hide(btn);
                    }
                }
            }
        }
        private void stopStartService_MouseEnter(object sender, EventArgs e)
        {
            // The hover highlight applies only when the button works as a service toggle, that is,
            // while enabled and with no sale in progress.
            if (stopStartService.Enabled && !SaleInProgress)
            {
                stopStartService.BackColor = Color.DeepSkyBlue;
            }
        }

        private void stopStartService_MouseLeave(object sender, EventArgs e)
        {
            // Restores DarkBlue, the enabled colour from SetServiceStatusEnabledButton. This also
            // replaces the red set by SetWindcaveButton2Text whenever no sale is in progress.
            if (stopStartService.Enabled && !SaleInProgress)
            {
                stopStartService.BackColor = Color.DarkBlue;
            }
        }

        /// <summary>
        /// CefSharp allows Cef.Initialize only once per process, so this form must be loaded only
        /// once. Mono raises Load again whenever the handle is re-created (as ShowInTaskbar does), and
        /// those later calls return at once.
        /// </summary>
        private void DisplayWindow_Load(object sender, EventArgs e)
        {
            if (chromeBrowser != null)
            {
                return;
            }
            // CEF's own logging is switched off; the program logs through Program.logger.
            var settings = new CefSettings()
            {
                LogSeverity = LogSeverity.Disable
            };
            // Initialization has to come before the ChromiumWebBrowser is constructed.
            Cef.Initialize(settings);

            chromeBrowser = new ChromiumWebBrowser("");
            // The handler is attached before the control is added to the form, so the initialized
            // event is not missed.
            chromeBrowser.IsBrowserInitializedChanged += new EventHandler(ChromeBrowser_IsBrowserInitializedChanged);
            Size size = browserFrame.Size;
            chromeBrowser.Size = new Size(size.Width, size.Height);
            chromeBrowser.Location = browserFrame.Location;


            // Dock None means the size is managed by hand, here and in DisplayWindow_ResizeEnd,
            // from browserFrame.
            chromeBrowser.Dock = DockStyle.None;
            Controls.Add(chromeBrowser);
            // The frame is only a placeholder for the bounds; sending it back keeps the browser
            // visible.
            browserFrame.SendToBack();

            Cef.EnableHighDPISupport();

            // The handler ends with the tray icon shown, the taskbar entry removed and the form
            // hidden, so the window appears only through later show calls.
            _notifyIcon.Visible = true;
            ShowInTaskbar = false;
            Hide();
        }


        //Adyen


        private void AdyenStopStartService_Click(object sender, EventArgs e)
        {
            // Unlike the main button, this click does not check SaleInProgress; it always toggles
            // ADYEN_SERVICENAME and re-reads its status and caption.
            Program.StopStartPaymentService(Program.ADYEN_SERVICENAME);
            AdyenServiceStatusTextBox.Text = Program.CheckPaymentServiceStatus(Program.ADYEN_SERVICENAME);
            AdyenStopStartService.Text = Program.serviceButtonText;
        }


        private void AdyenStopStartService_MouseEnter(object sender, EventArgs e)
        {
            // The hover highlight applies only while the button is enabled.
            if (AdyenStopStartService.Enabled )
            {
                AdyenStopStartService.BackColor = Color.DeepSkyBlue;
            }
        }

        private void AdyenStopStartService_MouseLeave(object sender, EventArgs e)
        {
            // Restores the enabled resting colour when the pointer leaves.
            if (AdyenStopStartService.Enabled )
            {
                AdyenStopStartService.BackColor = Color.DarkBlue;
            }
        }

        private void roundedButton1_Click(object sender, EventArgs e)
        {
            // Sends the button's current label as the "B1" value.
            SendButtonRequest("B1", WindcaveButton1.Text);
        }

        /// <summary>
        /// Sends a button press to the local service and shows the reply. The port is re-read from
        /// appsettings.json through ServiceConfig on every press, and the current reference number
        /// goes with the request.
        /// </summary>
        async private void SendButtonRequest(string buttonName, string buttonValue)
        {
            PaymentClientApi PaymentClientApi = new PaymentClientApi();
            int port = new ServiceConfig(Program.SERVICENAME, "appsettings.json").paymentServiceConfig.paymentCommonConfig.Port;
            JObject jsonWindcaveButton =
                JObject.Parse(
                $@"{{'serverAddress': 'localhost',
                                'serverPort': '{port}',
                                'buttonName': '{buttonName}',
                                'buttonValue': '{buttonValue}',
                                'referenceNumber': '{referenceNumberTextBox.Text}' }}"
                );
            // The UI thread stays free while the request is awaited, and the code after the await
            // resumes on the UI thread.
            string message = await PaymentClientApi.GlueWindcaveButtonRequest(jsonWindcaveButton);
            // An empty operator message clears the previous one. The reply is HTML-encoded unless
            // it already contains Response markup.
            Program.displayWindow.UpdateDisplayWindow("idle", "\n\nButton Request result: " + message, 0,  "", "", "","",true);
            // Both device buttons are hidden after any reply, including stopStartService. They
            // reappear only when SetWindcaveButton1Text, SetWindcaveButton2Text or
            // SetServiceStatusVisibleButton(true) is called.
            Program.displayWindow.SetWindcaveButton1Visible(false);
            Program.displayWindow.SetServiceStatusVisibleButton(false);
        }

        /// <summary>
        /// Releases the components container (and with it the tooltip) before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and attaches the Click, MouseEnter, MouseLeave, Load
        /// and MouseHover handlers. Scaling uses 96 DPI as its base. ControlBox is false, so the
        /// title bar has no close, minimise or maximise buttons. The second service button and
        /// WindcaveButton1 start hidden, and browserFrame only supplies the bounds the browser
        /// copies.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayWindow));
            transactionLabel = new Label();
            transactionTextBox = new TextBox();
            amountLabel = new Label();
            referenceNumberLabel = new Label();
            referenceNumberTextBox = new TextBox();
            amountTextBox = new TextBox();
            messageToOperator = new TextBox();
            stopStartService = new RoundedBorders.RoundedButton();
            serviceStatus = new TextBox();
            serviceButtonToolTip = new ToolTip(components);
            AdyenStopStartService = new RoundedBorders.RoundedButton();
            WindcaveButton1 = new RoundedBorders.RoundedButton();
            browserFrame = new GroupBox();
            AdyenServiceStatusTextBox = new TextBox();
            SuspendLayout();
            // 
            // transactionLabel
            // 
            transactionLabel.AutoSize = true;
            transactionLabel.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            transactionLabel.Location = new Point(21, 7);
            transactionLabel.Margin = new Padding(2, 0, 2, 0);
            transactionLabel.Name = "transactionLabel";
            transactionLabel.Size = new Size(54, 12);
            transactionLabel.TabIndex = 1;
            transactionLabel.Text = "Transaction";
            // 
            // transactionTextBox
            // 
            transactionTextBox.BackColor = Color.White;
            transactionTextBox.BorderStyle = BorderStyle.FixedSingle;
            transactionTextBox.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            transactionTextBox.Location = new Point(24, 22);
            transactionTextBox.Margin = new Padding(4, 2, 2, 2);
            transactionTextBox.Name = "transactionTextBox";
            transactionTextBox.ReadOnly = true;
            transactionTextBox.Size = new Size(291, 20);
            transactionTextBox.TabIndex = 4;
            transactionTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // amountLabel
            // 
            amountLabel.AutoSize = true;
            amountLabel.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            amountLabel.Location = new Point(326, 7);
            amountLabel.Margin = new Padding(2, 0, 2, 0);
            amountLabel.Name = "amountLabel";
            amountLabel.Size = new Size(41, 12);
            amountLabel.TabIndex = 5;
            amountLabel.Text = "Amount";
            // 
            // referenceNumberLabel
            // 
            referenceNumberLabel.AutoSize = true;
            referenceNumberLabel.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            referenceNumberLabel.Location = new Point(24, 46);
            referenceNumberLabel.Margin = new Padding(2, 0, 2, 0);
            referenceNumberLabel.Name = "referenceNumberLabel";
            referenceNumberLabel.Size = new Size(48, 12);
            referenceNumberLabel.TabIndex = 7;
            referenceNumberLabel.Text = "Reference";
            // 
            // referenceNumberTextBox
            // 
            referenceNumberTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            referenceNumberTextBox.BackColor = Color.White;
            referenceNumberTextBox.BorderStyle = BorderStyle.FixedSingle;
            referenceNumberTextBox.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            referenceNumberTextBox.Location = new Point(24, 60);
            referenceNumberTextBox.Margin = new Padding(8, 2, 2, 2);
            referenceNumberTextBox.Name = "referenceNumberTextBox";
            referenceNumberTextBox.ReadOnly = true;
            referenceNumberTextBox.Size = new Size(553, 20);
            referenceNumberTextBox.TabIndex = 8;
            referenceNumberTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // amountTextBox
            // 
            amountTextBox.BackColor = Color.White;
            amountTextBox.BorderStyle = BorderStyle.FixedSingle;
            amountTextBox.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            amountTextBox.Location = new Point(326, 22);
            amountTextBox.Margin = new Padding(8, 2, 2, 2);
            amountTextBox.Name = "amountTextBox";
            amountTextBox.ReadOnly = true;
            amountTextBox.Size = new Size(203, 20);
            amountTextBox.TabIndex = 6;
            amountTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // messageToOperator
            // 
            messageToOperator.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            messageToOperator.BorderStyle = BorderStyle.None;
            messageToOperator.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point);
            messageToOperator.Location = new Point(46, 84);
            messageToOperator.Margin = new Padding(2, 3, 2, 3);
            messageToOperator.Name = "messageToOperator";
            messageToOperator.ReadOnly = true;
            messageToOperator.Size = new Size(506, 19);
            messageToOperator.TabIndex = 9;
            // 
            // stopStartService
            // 
            stopStartService.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            stopStartService.BackColor = Color.DarkBlue;
            stopStartService.FlatAppearance.BorderColor = SystemColors.ButtonFace;
            stopStartService.FlatAppearance.BorderSize = 0;
            stopStartService.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            stopStartService.ForeColor = Color.White;
            stopStartService.Location = new Point(512, 416);
            stopStartService.Margin = new Padding(0);
            stopStartService.Name = "stopStartService";
            stopStartService.Size = new Size(69, 18);
            stopStartService.TabIndex = 11;
            stopStartService.Text = "Service";
            serviceButtonToolTip.SetToolTip(stopStartService, "Stop / Start Service only available in Admin mode");
            stopStartService.UseVisualStyleBackColor = false;
            stopStartService.Click += new EventHandler(stopStartService_Click);
            stopStartService.MouseEnter += new EventHandler(stopStartService_MouseEnter);
            stopStartService.MouseLeave += new EventHandler(stopStartService_MouseLeave);
            // 
            // serviceStatus
            // 
            serviceStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            serviceStatus.BorderStyle = BorderStyle.None;
            serviceStatus.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            serviceStatus.Location = new Point(21, 416);
            serviceStatus.Margin = new Padding(2, 3, 2, 3);
            serviceStatus.Name = "serviceStatus";
            serviceStatus.ReadOnly = true;
            serviceStatus.Size = new Size(357, 13);
            serviceStatus.TabIndex = 12;
            // 
            // serviceButtonToolTip
            // 
            serviceButtonToolTip.ToolTipTitle = "Stop and Start Service";
            // 
            // AdyenStopStartService
            // 
            AdyenStopStartService.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            AdyenStopStartService.BackColor = Color.DarkBlue;
            AdyenStopStartService.Enabled = false;
            AdyenStopStartService.FlatAppearance.BorderColor = SystemColors.ButtonFace;
            AdyenStopStartService.FlatAppearance.BorderSize = 0;
            AdyenStopStartService.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            AdyenStopStartService.ForeColor = Color.White;
            AdyenStopStartService.Location = new Point(512, 435);
            AdyenStopStartService.Margin = new Padding(0);
            AdyenStopStartService.Name = "AdyenStopStartService";
            AdyenStopStartService.Size = new Size(69, 18);
            AdyenStopStartService.TabIndex = 17;
            AdyenStopStartService.Text = "Service";
            serviceButtonToolTip.SetToolTip(AdyenStopStartService, "Stop / Start Service only available in Admin mode");
            AdyenStopStartService.UseVisualStyleBackColor = false;
            AdyenStopStartService.Visible = false;
            AdyenStopStartService.Click += new EventHandler(AdyenStopStartService_Click);
            AdyenStopStartService.MouseEnter += new EventHandler(AdyenStopStartService_MouseEnter);
            AdyenStopStartService.MouseLeave += new EventHandler(AdyenStopStartService_MouseLeave);
            // 
            // WindcaveButton1
            // 
            WindcaveButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            WindcaveButton1.BackColor = Color.SeaGreen;
            WindcaveButton1.FlatAppearance.BorderColor = SystemColors.ButtonFace;
            WindcaveButton1.FlatAppearance.BorderSize = 0;
            WindcaveButton1.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            WindcaveButton1.ForeColor = Color.White;
            WindcaveButton1.Location = new Point(409, 416);
            WindcaveButton1.Margin = new Padding(0);
            WindcaveButton1.Name = "WindcaveButton1";
            WindcaveButton1.Size = new Size(69, 18);
            WindcaveButton1.TabIndex = 18;
            WindcaveButton1.Text = "B1";
            serviceButtonToolTip.SetToolTip(WindcaveButton1, "Windcave Button 1");
            WindcaveButton1.UseVisualStyleBackColor = false;
            WindcaveButton1.Visible = false;
            WindcaveButton1.Click += new EventHandler(roundedButton1_Click);
            // 
            // browserFrame
            // 
            browserFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            browserFrame.Cursor = Cursors.No;
            browserFrame.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            browserFrame.Location = new Point(24, 109);
            browserFrame.Margin = new Padding(2, 3, 2, 3);
            browserFrame.Name = "browserFrame";
            browserFrame.Padding = new Padding(2, 3, 2, 3);
            browserFrame.Size = new Size(553, 299);
            browserFrame.TabIndex = 13;
            browserFrame.TabStop = false;
            // 
            // AdyenServiceStatusTextBox
            // 
            AdyenServiceStatusTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            AdyenServiceStatusTextBox.BorderStyle = BorderStyle.None;
            AdyenServiceStatusTextBox.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point);
            AdyenServiceStatusTextBox.Location = new Point(21, 435);
            AdyenServiceStatusTextBox.Margin = new Padding(2, 3, 2, 3);
            AdyenServiceStatusTextBox.Name = "AdyenServiceStatusTextBox";
            AdyenServiceStatusTextBox.ReadOnly = true;
            AdyenServiceStatusTextBox.Size = new Size(457, 13);
            AdyenServiceStatusTextBox.TabIndex = 16;
            // 
            // DisplayWindow
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(588, 458);
            ControlBox = false;
            Controls.Add(WindcaveButton1);
            Controls.Add(AdyenStopStartService);
            Controls.Add(AdyenServiceStatusTextBox);
            Controls.Add(messageToOperator);
            Controls.Add(serviceStatus);
            Controls.Add(stopStartService);
            Controls.Add(referenceNumberTextBox);
            Controls.Add(referenceNumberLabel);
            Controls.Add(amountTextBox);
            Controls.Add(amountLabel);
            Controls.Add(transactionTextBox);
            Controls.Add(transactionLabel);
            Controls.Add(browserFrame);
            Icon = Properties.Resources.norrotixPay;
            Margin = new Padding(2, 3, 2, 3);
            Name = "DisplayWindow";
            Text = "norrotix Onsite PaymentClient";
            Load += new EventHandler(DisplayWindow_Load);
            MouseHover += new EventHandler(DisplayWindow_MouseHover);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
