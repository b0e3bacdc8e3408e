/*
 * Holds a single non-null NVarChar(200) description column. LINQ to SQL reads it into _description
 * through Storage, one instance per returned row.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getEquivalentUrlDescriptionResult
	{
		
		private string _description;
		
		public getEquivalentUrlDescriptionResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this._description = value;
				}
			}
		}
	}
}
