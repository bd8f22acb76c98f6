/*
 * Exercises services of the shared Kernel.Instance that hosted modules call: unicast and multicast
 * network messages, permission checks and their load and store events, opening files by extension,
 * the licence and key decoder, tool clicks with the buttons that follow the active form, and the
 * help assistant. The small classes at the top implement the kernel's interfaces with just enough
 * behaviour to observe what the kernel does with them. Every test changes the one kernel instance,
 * so each resets in finally what it set.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Rallerel.Herkules.Designs;
using Rallerel.Herkules.Kernel.Modules;
using Rallerel.Herkules.SharedInterfaces.Documents;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.License;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Rallerel.Herkules.SharedInterfaces.Network;
using Rallerel.Herkules.SharedInterfaces.Options;
using Rallerel.Herkules.SharedInterfaces.Permissions;
using Xunit;
using Kernel = Rallerel.Herkules.Kernel.Kernel;

namespace UpdateClient.Tests
{
    /// <summary>A tool of a GUI layer, as the kernel's tool bar manager keeps them.</summary>
    internal class TestTool : IToolBase
    {
        /// <summary>
        /// Each instance draws its own id, so the tool bar manager and ClickModule.Handled can tell
        /// tools apart by ToolId.
        /// </summary>
        private readonly Guid id = Guid.NewGuid();
        public object Tool { get { return this; } }
        public Guid ToolId { get { return id; } }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool UpdateUI { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// True only once a handler is attached to ToolClicked; RaiseToolClicked always answers
        /// false without raising the event.
        /// </summary>
        public bool ToolHasEventsRegisterd() { return ToolClicked != null; }
        public bool RaiseToolClicked() { return false; }
        public event EventHandler<EventArgs> ToolClicked;
    }

    /// <summary>
    /// Stores the tool id of every ToolEvent it receives and returns true; Handled is static, so it
    /// keeps the last id across instances and tests until overwritten.
    /// </summary>
    public class ClickModule : ModuleBase
    {
        public static Guid Handled;
        public override bool HandleEvent(ToolEvent te) { Handled = te.Tool.ToolId; return true; }
    }

    /// <summary>
    /// Its Visible flag is what the test reads to see whether the kernel shows or hides the
    /// navigation bar; its id is always Guid.Empty.
    /// </summary>
    internal class TestToolBar : IToolBarBase
    {
        public object ToolBar { get { return this; } }
        public Guid ToolBarId { get { return Guid.Empty; } }
        public bool Visible { get; set; }
        public object Tag { get; set; }
    }

    public class SaveScreen : ModuleBaseForm
    {
        /// <summary>
        /// Claims save and navigation support and allows moving next from the start, so opening it
        /// is expected to enable the save and next buttons and disable the first button.
        /// </summary>
        public SaveScreen() { CanNavigateNext = true; }
        public override bool SupportsSave { get { return true; } }
        public override bool SupportsNavigate { get { return true; } }
    }

    /// <summary>
    /// DecodeKey stores the key it is given under "key" in the table Parameter returns, and
    /// DeformatKey removes every dash, so "AB-CD" ends up as "ABCD"; the checksum methods always
    /// give 0 and SetTemplate ignores its argument.
    /// </summary>
    internal class TestDecoder : IKeyDecoder
    {
        public readonly Hashtable Values = new Hashtable();
        public void SetTemplate(string keyTemplate) { }
        public Hashtable Parameter { get { return Values; } }
        public void DecodeKey(string key) { Values["key"] = key; }
        public int TestCheckSums(string key) { return 0; }
        public string DeformatKey(string Key, bool hasBlockCheckSums) { return Key.Replace("-", ""); }
        public int CalcKeyCheckSumm() { return 0; }
    }

    /// <summary>The kernel's own calls (Rallerel) for the modules it hosts.</summary>
    public class KernelCallsTests
    {
        [Fact]
        public void NetworkMessagesReachTheirSubscribersUntilTheListenerStops()
        {
            var manager = (Rallerel.Herkules.Kernel.Network.NetworkCommunicationsManager)Kernel.Instance.NetworkCommunicationsManager;
            // A port from 47000 to 47999, chosen at random so that runs close together are less
            // likely to hit a port still in use.
            int port = 47000 + new Random().Next(1000);
            NetworkMessage received = null;
            AutoResetEvent arrived = new AutoResetEvent(false);
            // The handler can run on a thread other than the test's; it keeps the message and
            // signals the event the test waits on.
            MessageRecievedEventHandler handler = delegate (object sender, MessageRecievedEventArgs ea) { received = ea.Message; arrived.Set(); };
            // The subscription is in place before the listener opens, so no matching message can
            // arrive with nobody to take it.
            manager.SubscribeToMessageType("TESTNACHRICHT", handler);
            manager.StartUnicastListener(port, IPAddress.Loopback);
            try
            {
                NetworkMessage message = new NetworkMessage();
                message.MessageType = "TESTNACHRICHT";
                message.MessageHeader = "Kopf";
                message.MessageBody = "Inhalt";
                // A malformed datagram before it leaves the listener running.
                UdpSender.SendUnicastMessage(IPAddress.Loopback, IPAddress.Loopback, port, "kein XML");
                manager.SendUnicastMessage(IPAddress.Loopback, IPAddress.Loopback, port, message);
                // Five seconds at most; the auto-reset event clears itself when this wait returns,
                // so the late check below can only see a new signal.
                Assert.True(arrived.WaitOne(5000));
                Assert.Equal("TESTNACHRICHT", received.MessageType);
                Assert.Equal("Kopf", received.MessageHeader);
                Assert.Equal("Inhalt", received.MessageBody);
            }
            finally
            {
                manager.StopUnicasListener(port, IPAddress.Loopback);
            }
            NetworkMessage late = new NetworkMessage();
            late.MessageType = "TESTNACHRICHT";
            manager.SendUnicastMessage(IPAddress.Loopback, IPAddress.Loopback, port, late);
            // After the stop, a message to the same port must not reach the handler within half a
            // second.
            bool lateArrived = arrived.WaitOne(500);
            // Unsubscribing before the assertion keeps the handler off the shared manager even
            // when the assertion fails.
            manager.UnsubscribeFromMessageType("TESTNACHRICHT", handler);
            Assert.False(lateArrived);
        }

        [Fact]
        public void OptionAndPermissionChangesAreSentToTheKernelsGroup()
        {
            var manager = (Rallerel.Herkules.Kernel.Network.NetworkCommunicationsManager)Kernel.Instance.NetworkCommunicationsManager;
            IPAddress group = IPAddress.Parse("239.255.42.99");
            int port = 48000 + new Random().Next(1000);
            // The receiver binds the chosen port, from 48000 to 48999, and joins the group on the
            // loopback interface.
            using (UdpClient receiver = new UdpClient(port))
            {
                receiver.JoinMulticastGroup(group, IPAddress.Loopback);
                // With a five-second timeout, Receive throws SocketException instead of blocking
                // forever when nothing is sent.
                receiver.Client.ReceiveTimeout = 5000;
                // Points the kernel's multicast at this group, loopback and port, so the option
                // and permission managers' messages come to this receiver.
                manager.McastAddress = group;
                manager.LocalIPAddr = IPAddress.Loopback;
                manager.McastPort = port;
                try
                {
                    Guid terminalId = Guid.NewGuid(), userId = Guid.NewGuid();
                    IPEndPoint sender = null;
                    ((Rallerel.Herkules.Kernel.Options.OptionManager)Kernel.Instance.OptionManager).SendOptionUpdatedMessage(Guid.NewGuid(), OptionType.TerminalOption, terminalId);
                    // The datagram is decoded as ASCII and parsed back into a NetworkMessage; the
                    // two sends are received in the order they were made.
                    NetworkMessage option = NetworkMessage.Parse(Encoding.ASCII.GetString(receiver.Receive(ref sender)));
                    Assert.Equal(Rallerel.Herkules.Kernel.Options.OptionManager.NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED, option.MessageType);
                    // The body carries the terminal id in its ToString form.
                    Assert.Equal(terminalId.ToString(), new NetworkMessageHelper(option).ReadBodyEntry("TerminalId"));

                    ((Rallerel.Herkules.Kernel.Permissions.PermissionManager)Kernel.Instance.PermissionManager).SendPermissionSetUpdatedMessage(Guid.NewGuid(), PermissionObjectType.UserPermission, userId);
                    NetworkMessage permission = NetworkMessage.Parse(Encoding.ASCII.GetString(receiver.Receive(ref sender)));
                    Assert.Equal(Rallerel.Herkules.Kernel.Permissions.PermissionManager.NETWORK_MESSAGE_PERMISSIONMANAGER_PERMISSIONUPDATED, permission.MessageType);
                    Assert.Equal(userId.ToString(), new NetworkMessageHelper(permission).ReadBodyEntry("UserId"));
                    Assert.Equal("UserPermission", new NetworkMessageHelper(permission).ReadBodyEntry("PermissionObjectType"));
                }
                finally
                {
                    // Clearing the group address in finally keeps later uses of the shared manager
                    // from sending to this test's group.
                    manager.McastAddress = null;
                }
            }
        }

        /// <summary>A terminal's deny answers at that terminal; the stored default stays as it was.</summary>
        [Fact]
        public void APermissionCheckLeavesTheStoredSetsAsTheyWere()
        {
            var permissions = (Rallerel.Herkules.Kernel.Permissions.PermissionManager)Kernel.Instance.PermissionManager;
            var environment = (Rallerel.Herkules.Kernel.ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment;
            Right right = new Right(Guid.NewGuid(), "Buchen", Guid.NewGuid(), "");
            // The right is registered with a default set that allows, then given a set that denies
            // for this one terminal id.
            permissions.RegisterRight(right, new PermissionSet(right, true, false), Guid.Empty);
            Guid terminalId = Guid.NewGuid();
            permissions.SetPermissionValues(right.RightId, terminalId, PermissionObjectType.TerminalPermission, new PermissionSet(right, false, true), false);
            try
            {
                // A logged-in user with no set of his own keeps the registered default (computer and
                // branch set, so that the check stays in memory).
                environment.ActiveComputer = new Rallerel.Herkules.SharedInterfaces.Kernel.Computer(Guid.NewGuid(), "PC 1");
                environment.ActiveBranch = new Rallerel.Herkules.SharedInterfaces.Kernel.Branch(Guid.NewGuid(), "Filiale 1");
                environment.ActiveUser = new Rallerel.Herkules.SharedInterfaces.Kernel.User(Guid.NewGuid(), "Kassierer");
                // No terminal is active, so the registered default answers and allows.
                Assert.True(permissions.CheckPermission(right.RightId).Allow);
                environment.ActiveTerminal = new Rallerel.Herkules.SharedInterfaces.Kernel.Terminal(terminalId, "Kasse 1");
                // With that terminal active, its deny set answers instead.
                Assert.True(permissions.CheckPermission(right.RightId).Deny);
                // The stored default still allows, so the check did not write the terminal's set
                // over the default.
                Assert.True(((PermissionSet)permissions.DefaultPermissions[right.RightId]).Allow);
            }
            finally
            {
                // All four are cleared so later tests run with no active terminal, user, computer
                // or branch.
                environment.ActiveTerminal = null;
                environment.ActiveUser = null;
                environment.ActiveComputer = null;
                environment.ActiveBranch = null;
            }
        }

        [Fact]
        public void LoadingAndStoringPermissionsReportTheirEndOnce()
        {
            var permissions = (Rallerel.Herkules.Kernel.Permissions.PermissionManager)Kernel.Instance.PermissionManager;
            int finished = 0;
            // One counter serves both events, so the total shows that each fired exactly once.
            EventHandler count = delegate { finished++; };
            permissions.OnFinishedLoadingDataValues += count;
            permissions.OnFinishedStoringDataValues += count;
            try
            {
                permissions.LoadingDataValues = true;
                permissions.StoringDataValues = true;
                Assert.Equal(0, finished);
                permissions.LoadingDataValues = false;
                permissions.StoringDataValues = false;
                // Switching each flag back off raises its own finished event once, giving 2;
                // switching them on raised neither.
                Assert.Equal(2, finished);
            }
            finally
            {
                permissions.OnFinishedLoadingDataValues -= count;
                permissions.OnFinishedStoringDataValues -= count;
            }
        }

        [Fact]
        public void AFileIsHandedToTheHandlerOfItsExtension()
        {
            string opened = null;
            IFileOpenManager files = Kernel.Instance.FileOpenManager;
            // The filter pairs a file dialog filter string with the extension ".beleg"; its
            // handler records the file name it is given.
            files.RegisterFileOpenFilter(new FileOpenFilterSettings("Belege|*.beleg", ".beleg", delegate (object s, FileOpenEventArgs e) { opened = e.FileName; }));
            files.OpenFile("/tmp/rechnung.txt");
            // A .txt file matches no registered extension, so no handler runs and opened stays
            // null.
            Assert.Null(opened);
            files.OpenFile("/tmp/rechnung.beleg");
            Assert.Equal("/tmp/rechnung.beleg", opened);
        }

        [Fact]
        public void WithoutADongleTheLicenceIsADemoAndKeyClassesAreUsedAsRegistered()
        {
            ILizenzManager licence = Kernel.Instance.LizenzManager;
            // With no dongle attached the licence is a demo, has no master user and an empty
            // serial number.
            Assert.Empty(licence.AttachedDongles);
            Assert.True(licence.IsDemoVersion);
            Assert.False(licence.IsMasterUser);
            Assert.Equal("", licence.AktuelleSeriennummer);

            // No decoder class is set yet, so GetDecoder returns null.
            Assert.Null(licence.KeyManager.GetDecoder());
            licence.KeyManager.SetDecoderClass(typeof(TestDecoder));
            IKeyDecoder decoder = licence.KeyManager.GetDecoder();
            decoder.DecodeKey(decoder.DeformatKey("AB-CD", true));
            Assert.Equal("ABCD", decoder.Parameter["key"]);
            // Each GetDecoder call builds a new instance of the registered class, so state in one
            // decoder is not shared with the next.
            Assert.NotSame(decoder, licence.KeyManager.GetDecoder());
        }

        [Fact]
        public void AToolClickReachesTheModuleAndButtonsFollowTheActiveForm()
        {
            ModuleManager modules = (ModuleManager)Kernel.Instance.ModuleManager;
            ClickModule module = new ClickModule();
            // The module goes straight into the manager's table, which is where the kernel finds
            // the modules it passes a tool event to.
            modules.Modules[module.ModuleId] = module;
            TestTool tool = new TestTool();
            TestTool save = new TestTool();
            IToolBarManager toolBar = Kernel.Instance.GUIManager.ToolBarManager;
            toolBar.CreateTool(tool);
            toolBar.DefaultButtons.SaveButton = save;
            // first starts enabled, so finding it disabled after the form opens shows that the
            // kernel set it.
            TestTool first = new TestTool { Enabled = true }, next = new TestTool();
            toolBar.NavigationButtons.NavigationToolBar = new TestToolBar();
            toolBar.NavigationButtons.FirstButton = first;
            toolBar.NavigationButtons.NextButton = next;
            DevExpressFormManager forms = new DevExpressFormManager(Kernel.Instance);
            // A form manager is added only when the kernel has none; current is whichever one the
            // kernel then holds, so setup from earlier tests does not matter.
            if (Kernel.Instance.GUIManager.FormManager == null)
                Kernel.Instance.AddFormManager(forms, Rallerel.Herkules.SharedInterfaces.Factorys.DisplayType.DevExpress);
            DevExpressFormManager current = (DevExpressFormManager)Kernel.Instance.GUIManager.FormManager;
            current.SdiParentControl = new Panel();
            try
            {
                // A click on a created tool is passed to the modules as a ToolEvent, and
                // ClickModule records its tool id.
                Kernel.Instance.ToolClicked(tool, ToolEvents.Clicked);
                Assert.Equal(tool.ToolId, ClickModule.Handled);

                Guid screenId = Guid.NewGuid();
                // Opening a form that supports save and navigation and allows next updates the
                // save button, the navigation bar and the navigation buttons.
                current.OpenForm(screenId, new SaveScreen());
                Assert.True(save.Enabled);
                Assert.True(toolBar.NavigationButtons.NavigationToolBar.Visible);
                Assert.True(next.Enabled);
                Assert.False(first.Enabled);
                // Closing the form disables save again and hides the navigation bar.
                current.CloseForm(screenId);
                Assert.False(save.Enabled);
                Assert.False(toolBar.NavigationButtons.NavigationToolBar.Visible);
            }
            finally
            {
                // Everything this test put on the shared kernel's managers is taken back off.
                modules.Modules.Remove(module.ModuleId);
                toolBar.CreatedTools.Remove(tool.ToolId);
                toolBar.DefaultButtons.SaveButton = null;
                toolBar.NavigationButtons.NavigationToolBar = null;
            }
        }

        [Fact]
        public void TheHelpAssistantRunsOnItsStandIn()
        {
            IHelpAssistent assistant = Kernel.Instance.GUIManager.HelpAssistentManager;
            assistant.Open();
            assistant.SetText("Willkommen");
            assistant.PlayAnimation("Greet");
            // The character holds what was set through the assistant, so its state shows that the
            // calls arrived.
            AgentObjects.IAgentCtlCharacterEx character = ((Rallerel.Herkules.Kernel.GUI.HelpAssistent)assistant).AgentCharacter;
            Assert.True(character.Visible);
            Assert.Equal("Willkommen", character.Text);
            Assert.Equal("Greet", character.Animation);
            assistant.Close();
            Assert.False(character.Visible);
        }
    }
}
