namespace brasavel.ParametersGridControl
{
    /// <summary>
    /// specifies which ixnomex mode will be sent to ParametersGridControl class
    /// </summary>
    public enum ControlMode {
        IXNOMEX_ARH = 0,
        IXNOMEX_EHF 
    }
}
