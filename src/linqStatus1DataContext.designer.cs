#pragma warning disable 1591

namespace EmployeeCheckIn
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DB_CHECK_EMPLOYEE")]
	public partial class linqStatus1DataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public linqStatus1DataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public linqStatus1DataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public linqStatus1DataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public linqStatus1DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public linqStatus1DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<TBL_STATUS> TBL_STATUS
		{
			get
			{
				return this.GetTable<TBL_STATUS>();
			}
		}
	}
	#pragma warning restore 1591
}
