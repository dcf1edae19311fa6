namespace SydeVio { public partial class SettingsControl { void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {} } }
