// log4net reads its configuration from App.config (Director.exe.config).
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
