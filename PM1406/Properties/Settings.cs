namespace PM1406.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono writes a setting that still holds its default as an empty value, which reads back
        /// as empty; setting each one to itself first makes Save write its real value.
        /// </summary>
        public override void Save()
        {
            foreach (System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
