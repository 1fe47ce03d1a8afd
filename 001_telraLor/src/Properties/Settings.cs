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

        /// <summary>
        /// The saved SelectedDatabase is read back as an object of its own, apart from its entry in
        /// RecentDatabases, and the database boxes (login panel, database settings) find the item
        /// to show by reference: after a start they showed none. The loaded value is that entry.
        /// </summary>
        protected override void OnSettingsLoaded(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            base.OnSettingsLoaded(sender, e);
            global::telraLor.DatabaseConfig chosen = this.SelectedDatabase;
            this.PropertyValues["SelectedDatabase"].PropertyValue = this.RecentDatabases?.Find(db => chosen != null && db.DatabaseGuid == chosen.DatabaseGuid && db.ProductKey == chosen.ProductKey) ?? chosen;
        }
    }
}
