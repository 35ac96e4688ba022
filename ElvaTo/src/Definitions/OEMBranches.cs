namespace ElvaTo.Definitions
{
    /// <summary>
    /// OEM分支，名称为OEM缩写，数值作为productModule发送
    /// </summary>
    public enum OEMBranches
    {
        /// <summary>
        /// JDT
        /// </summary>
        JDT = 1
    }
}
