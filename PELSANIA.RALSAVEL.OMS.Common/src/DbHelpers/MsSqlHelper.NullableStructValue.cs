using System;

namespace PELSANIA.RALSAVEL.OMS.Common.DbHelpers
{
	public partial class MsSqlHelper
	{
		/// <summary>
		/// Rzutuje wartość (np. z DataRow lub parametru) na TStruct?; null i DBNull dają null.
		/// </summary>
		public TStruct? GetNullableStructValue<TStruct>(object value) where TStruct : struct
		{
			return (value == null || value is DBNull) ? (TStruct?)null : (TStruct)value;
		}
	}
}
