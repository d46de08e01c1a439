namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    /// <summary>
    /// A named setting stored in the configuration database (BR_PobierzParametry).
    /// </summary>
    public class Parameter
    {
        public int? ParameterID { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
