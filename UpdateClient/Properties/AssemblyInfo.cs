// log4net liest seine Konfiguration aus UpdateClient.exe.config
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
