namespace WelleTor
{
    /// <summary>
    /// What the report viewer window does once its report is rendered.
    /// </summary>
    public enum RequestedAction
    {
        None,
        Export,
        Print,
        PrintPreview
    }

    /// <summary>
    /// Two states only; there is no in-progress or failed value.
    /// </summary>
    public enum RenderState
    {
        NotStarted,
        Completed
    }
}
