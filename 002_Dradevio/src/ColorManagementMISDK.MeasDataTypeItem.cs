namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// One entry of a model's data list (ToMeasDataTypes): a data id and the rule for when it
        /// can be output.
        /// </summary>
        protected class MeasDataTypeItem
        {
            public DataId dataId { get; private set; }
            public CanOutType dataType { get; private set; }

            public MeasDataTypeItem(DataId dataId, CanOutType dataType)
            {
                this.dataId = dataId;
                this.dataType = dataType;
            }
        }
    }
}
