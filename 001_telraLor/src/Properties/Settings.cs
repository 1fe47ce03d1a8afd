namespace telraLor.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Mono's settings provider writes every setting on Save, and writes the ones not changed
        /// in this session as empty values, so they come back empty on the next start. Marking
        /// each loaded value as changed (without raising PropertyChanged) makes it write them all.
        /// </summary>
        public override void Save() {
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
            base.Save();
        }
    }
}
