#pragma warning disable 1591

namespace EmployeeCheckIn
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DB_CHECK_EMPLOYEE")]
	public partial class ProvinceDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public ProvinceDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public ProvinceDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ProvinceDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ProvinceDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ProvinceDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<TBL_PROVINCE> TBL_PROVINCEs
		{
			get
			{
				return this.GetTable<TBL_PROVINCE>();
			}
		}
	}
	#pragma warning restore 1591
}
