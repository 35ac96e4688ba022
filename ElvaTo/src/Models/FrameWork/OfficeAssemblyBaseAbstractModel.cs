namespace ElvaTo.Models.FrameWork
{
    /// <summary>
    /// OfficeAssembly业务模型基类，对各moudle对象的ansy编写做规范。
    /// </summary>
    public class OfficeAssemblyBaseAbstractModel
    {
    }
}
