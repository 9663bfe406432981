namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// Names of a workflow parameter's configuration entries (WfParameterConfig.Name), as the parameter editors and the start form compare them by ToString().
    /// </summary>
    public enum WfParameterConfigNamesEnum
    {
        AllGridData,
        AllowAddButton,
        AllowDuplicates,
        AllowMultipleRowsInOnCell,
        AllowRemoveButton,
        AutoSearch,
        CrossMatch,
        DisplaySentValueSeparator,
        DropDownListContent,
        GridAutoSelect,
        GridColumns,
        GridIsReadonly,
        GridMaxNumberOfSelectedRows,
        KeepSelectedItems,
        MatrixSeparator,
        MatrixValue,
        Message,
        MinMax,
        MultiSelect,
        Selection,
        UploadFromStartTask,
        Dropbox,
        HasDistinctValues,
        Hidden,
        IsComboBox,
        IsHidden,
        RenderingHidden
    }
}
