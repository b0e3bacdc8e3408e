/*
 * Exposes stored procedures of a SQL Server database as typed C# methods on a LINQ to SQL
 * DataContext. Every wrapper follows the same path. It passes its own MethodInfo and its
 * arguments, in declaration order, to ExecuteMethodCall, which reads the FunctionAttribute and
 * ParameterAttribute metadata to build the command. It then copies each ref argument back with
 * GetParameterValue, by zero-based position, and casts ReturnValue to an int return code, an
 * ISingleResult of a row type, or in one case object. The only state shared across instances is
 * the static AttributeMappingSource that every constructor hands to the base class. Many wrappers
 * take uname and pwd and return a noAuth output, so credentials travel with each call instead of
 * being held by the context.
 */
namespace Db {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// LINQ to SQL uses the DatabaseAttribute name when the connection string passed to a
	/// constructor names no database; otherwise the connection string decides which database is
	/// reached.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="tabbles")]
	public class tabblesEntities : System.Data.Linq.DataContext {
		/// <summary>
		/// The parameterless constructor takes its connection string from the
		/// tabblesConnectionString6 application setting, plus the shared static mappingSource.
		/// Pointing the default context at another database means changing that setting, not this
		/// code.
		/// </summary>
		public tabblesEntities() : 
				base(global::Db.Properties.Settings.Default.tabblesConnectionString6, mappingSource) {
		}
		/// <summary>
		/// Accepts a full connection string or, as DataContext allows, a database file path. The
		/// attribute-based mapping still comes from the shared static mappingSource, so the model
		/// is built once and not per instance.
		/// </summary>
		public tabblesEntities(string connection) : 
				base(connection, mappingSource) {
		}
		/// <summary>
		/// Wraps an existing IDbConnection, which the caller keeps owning. DataContext leaves an
		/// already open connection open and opens and closes a closed one around each command.
		/// </summary>
		public tabblesEntities(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
		}
		/// <summary>
		/// Lets the caller supply another MappingSource, such as an XmlMappingSource. With such a
		/// map the attributes on these wrappers are not consulted, so the map must describe the
		/// same procedures, parameter names and types for the calls to resolve.
		/// </summary>
		public tabblesEntities(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		/// <summary>
		/// Same as the previous overload, but over an existing IDbConnection instead of a
		/// connection string.
		/// </summary>
		public tabblesEntities(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		/// <summary>
		/// Calls dbo.addFolderToWatch. The positions are uname 0, pwd 1, noAuth 2, path 3, diskId 4
		/// and exclude 5, which is why the noAuth output is read from index 2. exclude is a
		/// nullable Bit, so a null reaches the procedure as SQL NULL rather than false.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.addFolderToWatch")]
		public int addFolderToWatch([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string path, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> exclude) {
			// GetCurrentMethod returns this method's own MethodInfo, and ExecuteMethodCall takes
			// the procedure name and each parameter's SQL name and type from its attributes.
			// Renaming a C# parameter without a Name override renames the SQL parameter.
			// Reordering the arguments here without reordering the signature misbinds the values.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, path, diskId, exclude);
			// A ref parameter becomes an input-output SQL parameter: the caller's current value is
			// sent in, and the procedure's value replaces it here. GetParameterValue is keyed by
			// position in the C# parameter list, not by name.
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			// For a wrapper declared to return int, ReturnValue carries the integer status the
			// stored procedure returned, unboxed by this cast.
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// Calls dbo.addUser with the new account's name, pwd and email. Unlike the
		/// credential-checked wrappers there is no noAuth output. The fourth parameter, error, is
		/// the only output and is read back at index 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.addUser")]
		public int addUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string email, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name, pwd, email, error);
			error = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.colorIsUsed")]
		public int colorIsUsed([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCol, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsUsed", DbType="Bit")] ref System.Nullable<bool> isUsed) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCol, isUsed);
			isUsed = ((System.Nullable<bool>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsComposable marks dbo.computeSuggestedTabblesTreeForWorkspace in the mapping as a
		/// database function rather than a stored procedure. The wrapper still goes through
		/// ExecuteMethodCall and hands back ReturnValue as an untyped object, which callers must
		/// cast themselves. noAuth is read at index 2.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.computeSuggestedTabblesTreeForWorkspace", IsComposable=true)]
		public object computeSuggestedTabblesTreeForWorkspace([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((object)(result.ReturnValue));
		}
		/// <summary>
		/// r, g and b are TinyInt, so each channel is a byte from 0 to 255. A null channel goes in
		/// as SQL NULL. The positions run r 0, g 1, b 2, name 3, idColor 4, uname 5, pwd 6 and
		/// noAuth 7, so the two outputs are read at 4 and 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.createColor")]
		public int createColor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> r, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> g, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> b, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			// The caller's idColor and noAuth values go in with the inputs, because they are
			// input-output parameters. Whatever the procedure writes replaces them on the next two
			// lines.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), r, g, b, name, idColor, uname, pwd, noAuth);
			idColor = ((System.Nullable<int>)(result.GetParameterValue(4)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// Has the same parameter list and output positions as createColor, with idColor at 4 and
		/// noAuth at 7, but runs dbo.createColorOrSelectEquivalentColor. Callers should take the
		/// color id from idColor after the call, since that is where this procedure reports it.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.createColorOrSelectEquivalentColor")]
		public int createColorOrSelectEquivalentColor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> r, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> g, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> b, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), r, g, b, name, idColor, uname, pwd, noAuth);
			idColor = ((System.Nullable<int>)(result.GetParameterValue(4)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// idCol, uname and pwd are inputs only. noAuth, the fourth parameter, is the single output
		/// and comes back from index 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteColorAndReplaceWithGenericColor")]
		public int deleteColorAndReplaceWithGenericColor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCol, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCol, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// The outputs sit between inputs. nameOfFshDeleted is third (index 2) and noAuth is sixth
		/// (index 5). Because nameOfFshDeleted is a ref string, the caller's value is also sent to
		/// the procedure as the parameter's input value.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteFolderShortcutWithPath")]
		public int deleteFolderShortcutWithPath([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string path, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string nameOfFshDeleted, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), path, diskId, nameOfFshDeleted, uname, pwd, noAuth);
			nameOfFshDeleted = ((string)(result.GetParameterValue(2)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only an id, with no credentials and no output parameter. The caller's only result
		/// is the int that dbo.deleteFolderToWatchOrExclude returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteFolderToWatchOrExclude")]
		public int deleteFolderToWatchOrExclude([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id);
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// The thirteen parameters run tagName, tagIdOwner, fshPath, fshIdOwner, fshDiskId, extExt,
		/// extIdOwner, then outputs rulesDeleted (7) and tbId (8), then uname and pwd, then outputs
		/// noAuth (11) and noPermission (12). Inserting a parameter before any output shifts every
		/// later GetParameterValue index, so those reads must be renumbered together.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteTabbleAndRelatedRules")]
		public int deleteTabbleAndRelatedRules([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string tagName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tagIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fshPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> fshIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fshDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string extExt, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> extIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> rulesDeleted, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> tbId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noPermission) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tagName, tagIdOwner, fshPath, fshIdOwner, fshDiskId, extExt, extIdOwner, rulesDeleted, tbId, uname, pwd, noAuth, noPermission);
			rulesDeleted = ((System.Nullable<int>)(result.GetParameterValue(7)));
			tbId = ((System.Nullable<int>)(result.GetParameterValue(8)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(11)));
			noPermission = ((System.Nullable<int>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// noAuth and hasPermission are the last two of five parameters and come back from indices
		/// 3 and 4. Both are nullable ints, so callers should allow for null before comparing them.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteUserGroup")]
		public int deleteUserGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> hasPermission) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idGroup, uname, pwd, noAuth, hasPermission);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			hasPermission = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// The rows come back as ISingleResult&lt;exportDbResult&gt;, whose properties LINQ to SQL
		/// fills by matching result column names. Such a sequence can be enumerated only once.
		/// noAuth and idUser are read at 2 and 3. onlyDbStructure and exportTagsNotOwned follow
		/// them as input-only bits.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.exportDb")]
		public ISingleResult<exportDbResult> exportDb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> onlyDbStructure, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> exportTagsNotOwned) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, idUser, onlyDbStructure, exportTagsNotOwned);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			idUser = ((System.Nullable<int>)(result.GetParameterValue(3)));
			// The cast returns the lazily read row sequence. Iterate it while the context and its
			// connection are still alive.
			return ((ISingleResult<exportDbResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// exists is the second parameter (index 1) and noAuth the fifth (index 4). exists is
		/// copied as a Nullable&lt;bool&gt;, so a caller that tests it must handle null as well as
		/// true and false.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fileExtensionExistsInDb")]
		public int fileExtensionExistsInDb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string ext, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> exists, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ext, exists, uname, pwd, noAuth);
			exists = ((System.Nullable<bool>)(result.GetParameterValue(1)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The folder shortcut is identified by the pair of path and diskId. exists is the third
		/// parameter (index 2) and noAuth the sixth (index 5).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.folderShortcutExistsInDb")]
		public int folderShortcutExistsInDb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string path, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> exists, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), path, diskId, exists, uname, pwd, noAuth);
			exists = ((System.Nullable<bool>)(result.GetParameterValue(2)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. Rows map to getAllCtsTaggedVisibleToUserResult, and noAuth is
		/// read at index 2. Enumerate the result once, before disposing the context.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getAllCtsTaggedVisibleToUser")]
		public ISingleResult<getAllCtsTaggedVisibleToUserResult> getAllCtsTaggedVisibleToUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getAllCtsTaggedVisibleToUserResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes idUser and spid, with no credentials, and maps no result set. Only the procedure's
		/// int return code reaches the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getAllCtsTaggedVisibleToUserAux")]
		public int getAllCtsTaggedVisibleToUserAux([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> spid) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUser, spid);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Looks a color up by idColor alone, with no credentials or outputs. Rows map to
		/// getColorDataResult by column name.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getColorData")]
		public ISingleResult<getColorDataResult> getColorData([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idColor) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idColor);
			return ((ISingleResult<getColorDataResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Everything after ext and idOwner is output: r, g and b at indices 2 to 4, colorName at 5
		/// and idColor at 6. The ref values the caller passes are sent in as well, and a null goes
		/// in as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getColorOfExt")]
		public int getColorOfExt([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string ext, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> r, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> g, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> b, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string colorName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idColor) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ext, idOwner, r, g, b, colorName, idColor);
			r = ((System.Nullable<byte>)(result.GetParameterValue(2)));
			g = ((System.Nullable<byte>)(result.GetParameterValue(3)));
			b = ((System.Nullable<byte>)(result.GetParameterValue(4)));
			colorName = ((string)(result.GetParameterValue(5)));
			idColor = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Uses the same output layout as getColorOfExt (r, g, b at 2 to 4, colorName 5, idColor 6)
		/// but keys the lookup on a tag name and idOwner instead of an extension.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getColorOfTag")]
		public int getColorOfTag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> r, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> g, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> b, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string colorName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idColor) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name, idOwner, r, g, b, colorName, idColor);
			r = ((System.Nullable<byte>)(result.GetParameterValue(2)));
			g = ((System.Nullable<byte>)(result.GetParameterValue(3)));
			b = ((System.Nullable<byte>)(result.GetParameterValue(4)));
			colorName = ((string)(result.GetParameterValue(5)));
			idColor = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Keyed by idUser only. The ISingleResult yields getColorsInPaletteOfUserSortedResult rows
		/// in the order the procedure returns them; no sorting happens on the C# side.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getColorsInPaletteOfUserSorted")]
		public ISingleResult<getColorsInPaletteOfUserSortedResult> getColorsInPaletteOfUserSorted([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUser) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUser);
			return ((ISingleResult<getColorsInPaletteOfUserSortedResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes a tag name and an owner id, with no credentials. Rows map to getCtsOfTagResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getCtsOfTag")]
		public ISingleResult<getCtsOfTagResult> getCtsOfTag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string tagName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOwner) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tagName, idOwner);
			return ((ISingleResult<getCtsOfTagResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has three inputs and no outputs or mapped rows. Like the other wrappers that take spid,
		/// only the int return code comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getCtsOfTagIndirectly")]
		public int getCtsOfTagIndirectly([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> spid) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idTag, idUser, spid);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// A single idFsh input, with rows mapped to getDataOfFshResult and no credential
		/// parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getDataOfFsh")]
		public ISingleResult<getDataOfFshResult> getDataOfFsh([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idFsh) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFsh);
			return ((ISingleResult<getDataOfFshResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// A single idUser input, with rows mapped to getDataOfFshsOfUserResult and no credential
		/// parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getDataOfFshsOfUser")]
		public ISingleResult<getDataOfFshsOfUserResult> getDataOfFshsOfUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUser) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUser);
			return ((ISingleResult<getDataOfFshsOfUserResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// url is the first input. noAuth, the fourth parameter, comes back from index 3, and rows
		/// map to getEquivalentUrlDescriptionResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getEquivalentUrlDescription")]
		public ISingleResult<getEquivalentUrlDescriptionResult> getEquivalentUrlDescription([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string url, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), url, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((ISingleResult<getEquivalentUrlDescriptionResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// exclude is a nullable bit sent first, ahead of the credentials. noAuth is the fourth
		/// parameter, read at index 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getFoldersToWatchOrExcludeFromAutoTagging")]
		public ISingleResult<getFoldersToWatchOrExcludeFromAutoTaggingResult> getFoldersToWatchOrExcludeFromAutoTagging([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> exclude, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), exclude, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((ISingleResult<getFoldersToWatchOrExcludeFromAutoTaggingResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// tagName and tagOwner pick the tag, and uname and pwd follow. noAuth is fifth, at index
		/// 4. Rows map to getGroupsThatUserCanAssignToTabbleResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getGroupsThatUserCanAssignToTabble")]
		public ISingleResult<getGroupsThatUserCanAssignToTabbleResult> getGroupsThatUserCanAssignToTabble([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string tagName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tagOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tagName, tagOwner, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((ISingleResult<getGroupsThatUserCanAssignToTabbleResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// idLastColor is the first parameter, so its output is read at index 0, ahead of uname and
		/// pwd. noAuth is read at index 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getLastColorUsedForNewTabble")]
		public int getLastColorUsedForNewTabble([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idLastColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLastColor, uname, pwd, noAuth);
			idLastColor = ((System.Nullable<int>)(result.GetParameterValue(0)));
			// This read uses the position of noAuth in the list, not the position of the previous
			// read. Two outputs can be far apart, as here with 0 and then 3.
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// A single idAtRule input, with rows mapped to getRuleOfIdResult and no credential
		/// parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getRuleOfId")]
		public ISingleResult<getRuleOfIdResult> getRuleOfId([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idAtRule) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idAtRule);
			return ((ISingleResult<getRuleOfIdResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is read at index 2, and rows map to getRulesOfUserResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getRulesOfUser")]
		public ISingleResult<getRulesOfUserResult> getRulesOfUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getRulesOfUserResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// tagName and tagIdOwner come first, then the credentials. noAuth is at index 4, and rows
		/// map to getTabblesChildrenOfTagForUserResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesChildrenOfTagForUser")]
		public ISingleResult<getTabblesChildrenOfTagForUserResult> getTabblesChildrenOfTagForUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string tagName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tagIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tagName, tagIdOwner, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((ISingleResult<getTabblesChildrenOfTagForUserResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has the same parameters and noAuth index as getTabblesChildrenOfTagForUser, but calls a
		/// different procedure and maps to the getTabblesChildrenOfTagWithInitDataResult row type.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesChildrenOfTagWithInitData")]
		public ISingleResult<getTabblesChildrenOfTagWithInitDataResult> getTabblesChildrenOfTagWithInitData([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string tagName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tagIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tagName, tagIdOwner, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((ISingleResult<getTabblesChildrenOfTagWithInitDataResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is at index 2, and rows map to getTabblesInCompResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesInComp")]
		public ISingleResult<getTabblesInCompResult> getTabblesInComp([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getTabblesInCompResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is at index 2, and rows map to getTabblesInFavResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesInFav")]
		public ISingleResult<getTabblesInFavResult> getTabblesInFav([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getTabblesInFavResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is at index 2, and rows map to
		/// getTabblesInWorkspaceResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesInWorkspace")]
		public ISingleResult<getTabblesInWorkspaceResult> getTabblesInWorkspace([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getTabblesInWorkspaceResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// noAuth is third (index 2). sort, topLevelOnly and outputTabblesWithInitData follow it as
		/// inputs only. All three are nullable, so any left null goes to the procedure as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesVisibleToUserExceptWs")]
		public ISingleResult<getTabblesVisibleToUserExceptWsResult> getTabblesVisibleToUserExceptWs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sort, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> topLevelOnly, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> outputTabblesWithInitData) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, sort, topLevelOnly, outputTabblesWithInitData);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getTabblesVisibleToUserExceptWsResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes idUser and spid, with no credentials or outputs. Only the procedure's int return
		/// code comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTabblesVisibleToUserExceptWs2")]
		public int getTabblesVisibleToUserExceptWs2([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> spid) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUser, spid);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is at index 2, and rows map to
		/// getUrlsOwnedByOrAccessibleToUserResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getUrlsOwnedByOrAccessibleToUser")]
		public ISingleResult<getUrlsOwnedByOrAccessibleToUserResult> getUrlsOwnedByOrAccessibleToUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getUrlsOwnedByOrAccessibleToUserResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes idUser and spid and maps no rows. The int return code is the only result.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getUrlsOwnedByOrAccessibleToUserAux")]
		public int getUrlsOwnedByOrAccessibleToUserAux([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> spid) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUser, spid);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes userName and pwd and returns idUser from index 2. There is no noAuth output, so
		/// the procedure's answer is idUser together with the return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getUserIdOfNameAndPwd")]
		public int getUserIdOfNameAndPwd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string userName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idUser) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userName, pwd, idUser);
			idUser = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// filter is sent as NVarChar(MAX), so its length is not capped by the mapping. Rows map to
		/// getUsersResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getUsers")]
		public ISingleResult<getUsersResult> getUsers([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string filter) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), filter);
			return ((ISingleResult<getUsersResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// idGroup and pattern are inputs only, with no credentials. Rows map to
		/// getUsersOfGroupResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getUsersOfGroup")]
		public ISingleResult<getUsersOfGroupResult> getUsersOfGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pattern) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idGroup, pattern);
			return ((ISingleResult<getUsersOfGroupResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// A file is identified by fiPath, fiDiskId and the fiIsDir bit, and the tag by idTag.
		/// hasTag, the fifth parameter, is read at index 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.logicalFileHasTag")]
		public int logicalFileHasTag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fiPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fiDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> fiIsDir, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> hasTag) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fiPath, fiDiskId, fiIsDir, idTag, hasTag);
			hasTag = ((System.Nullable<bool>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Uses the same fiPath, fiDiskId and fiIsDir triple as logicalFileHasTag. isInDb, the
		/// fourth parameter, is read at index 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.logicalFileIsInDb")]
		public int logicalFileIsInDb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fiPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fiDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> fiIsDir, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> isInDb) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fiPath, fiDiskId, fiIsDir, isInDb);
			isInDb = ((System.Nullable<bool>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has no parameters, so ExecuteMethodCall gets the MethodInfo and an empty argument list.
		/// No credentials are passed at this layer.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.purgeFilesWithNoTagsInAllDb")]
		public int purgeFilesWithNoTagsInAllDb() {
			// With no arguments after the MethodInfo, the params array handed to ExecuteMethodCall
			// is empty. Its length must match the method's zero parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// path and diskId identify the shortcut, and name is the new value. noAuth is the sixth
		/// parameter, read at index 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.renameFolderShortcut")]
		public int renameFolderShortcut([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string path, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), path, diskId, name, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Four outputs follow the five inputs: noAuth 5, noPermission 6, tabbleNotFound 7 and
		/// nameAlreadyExists 8. Each is input-output, so if the procedure leaves one unassigned,
		/// the value the caller sent in comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.renameTag")]
		public int renameTag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string oldName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string newName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noPermission, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> tabbleNotFound, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> nameAlreadyExists) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), oldName, idOwner, newName, uname, pwd, noAuth, noPermission, tabbleNotFound, nameAlreadyExists);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			noPermission = ((System.Nullable<int>)(result.GetParameterValue(6)));
			tabbleNotFound = ((System.Nullable<bool>)(result.GetParameterValue(7)));
			nameAlreadyExists = ((System.Nullable<bool>)(result.GetParameterValue(8)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is read at index 2, and the int return code is the other
		/// result.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.resetPositionOfTabblesYouDoNotOwn")]
		public int resetPositionOfTabblesYouDoNotOwn([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// idColor picks the color; r, g, b and name are the new values, each channel 0 to 255.
		/// With eight parameters, noAuth is last at index 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.setColorData")]
		public int setColorData([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> r, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> g, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> b, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idColor, r, g, b, name, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// oldColor, the third parameter, returns at index 2, and noAuth, the sixth, at index 5.
		/// The new color is given by idColor, not by channel values.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.setColorOfExt")]
		public int setColorOfExt([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string ext, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> oldColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ext, idColor, oldColor, uname, pwd, noAuth);
			oldColor = ((System.Nullable<int>)(result.GetParameterValue(2)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has the same positions as setColorOfExt (oldColor 2, noAuth 5) but is keyed on a tag
		/// name instead of an extension.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.setColorOfTag")]
		public int setColorOfTag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> oldColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name, idColor, oldColor, uname, pwd, noAuth);
			oldColor = ((System.Nullable<int>)(result.GetParameterValue(2)));
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// cmdLine and desc are NVarChar(MAX) inputs. noAuth, the fifth parameter, comes back from
		/// index 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.setGenDescription")]
		public int setGenDescription([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string cmdLine, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string desc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cmdLine, desc, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// Has the same layout as setGenDescription, with url in place of cmdLine. noAuth is read
		/// at index 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.setUrlDescription")]
		public int setUrlDescription([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string url, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string desc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), url, desc, uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Two outputs end the list: noAuth at 5 and the created bit at 6. A caller should read
		/// created only after the call returns, from the ref argument.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.updateNameOfDiskOrCreateNewFshortcut")]
		public int updateNameOfDiskOrCreateNewFshortcut([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string path, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> created) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name, diskId, path, uname, pwd, noAuth, created);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			created = ((System.Nullable<bool>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has no parameters and no credentials. Only the procedure's int return code comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.purgeOldRowsInSpidTables")]
		public int purgeOldRowsInSpidTables() {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only credentials. noAuth is read at index 2.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deactivateTabbles")]
		public int deactivateTabbles([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// oldPath, newPath and newDiskId are inputs only, with no credentials or outputs. The int
		/// return code is the whole result.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.changeLegacyPathWithDiskId")]
		public int changeLegacyPathWithDiskId([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string oldPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string newPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string newDiskId) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), oldPath, newPath, newDiskId);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has no parameters. Rows map to getFilesInDbResult and should be enumerated once while
		/// the context is open.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getFilesInDb")]
		public ISingleResult<getFilesInDbResult> getFilesInDb() {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<getFilesInDbResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// The twenty-six parameters run uname, pwd and noAuth, then seven triples of path, diskId
		/// and name for the home, desktop, documents, video, pictures, downloads and music folders,
		/// then machineName and the output flag. That puts 3 + 7×3 = 24 parameters before
		/// machineName, so machineName is at 24 and the flag at 25.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.createDefaultShortcutsIfNeeded")]
		public ISingleResult<createDefaultShortcutsIfNeededResult> createDefaultShortcutsIfNeeded([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string homeFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string homeFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string homeFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string desktopFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string desktopFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string desktopFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string documentsFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string documentsFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string documentsFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string videoFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string videoFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string videoFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string picturesFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string picturesFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string picturesFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string downloadsFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string downloadsFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string downloadsFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string musicFolderPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string musicFolderDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string musicFolderName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string machineName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> shortcutsAreadyCreatedOnThisMachine) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, homeFolderPath, homeFolderDiskId, homeFolderName, desktopFolderPath, desktopFolderDiskId, desktopFolderName, documentsFolderPath, documentsFolderDiskId, documentsFolderName, videoFolderPath, videoFolderDiskId, videoFolderName, picturesFolderPath, picturesFolderDiskId, picturesFolderName, downloadsFolderPath, downloadsFolderDiskId, downloadsFolderName, musicFolderPath, musicFolderDiskId, musicFolderName, machineName, shortcutsAreadyCreatedOnThisMachine);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			// Index 25 is the last parameter. Adding another folder triple would push this read to
			// 28.
			shortcutsAreadyCreatedOnThisMachine = ((System.Nullable<bool>)(result.GetParameterValue(25)));
			return ((ISingleResult<createDefaultShortcutsIfNeededResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// groupId comes after noAuth and is input only. noAuth stays at index 2, and rows map to
		/// getTagsSharedInGroupResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getTagsSharedInGroup")]
		public ISingleResult<getTagsSharedInGroupResult> getTagsSharedInGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> groupId) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, groupId);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getTagsSharedInGroupResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has two outputs after the credentials, noAuth at 2 and error at 3. Rows map to
		/// getUsersOfWhichYouAreSupervisorResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getUsersOfWhichYouAreSupervisor")]
		public ISingleResult<getUsersOfWhichYouAreSupervisorResult> getUsersOfWhichYouAreSupervisor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			error = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((ISingleResult<getUsersOfWhichYouAreSupervisorResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// The new user's three fields come first, then unameSuperv and pwdSuperv. The three
		/// outputs, noAuth, errorAddUser and errorNotSupervisor, follow at 5, 6 and 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.addUserSupervised")]
		public int addUserSupervised([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string unameNewUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwdNewUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string emailNewUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string unameSuperv, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwdSuperv, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> errorAddUser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> errorNotSupervisor) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), unameNewUser, pwdNewUser, emailNewUser, unameSuperv, pwdSuperv, noAuth, errorAddUser, errorNotSupervisor);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			errorAddUser = ((System.Nullable<int>)(result.GetParameterValue(6)));
			errorNotSupervisor = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// activationKey is an input placed between the two outputs. noAuth is read at 2 and error
		/// at 4, skipping index 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.activateTabblesCorporate")]
		public int activateTabblesCorporate([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string activationKey, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, activationKey, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			error = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// usernameToDel comes first, then the credentials. noAuth and error are read at 3 and 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteUserSubordinate")]
		public int deleteUserSubordinate([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string usernameToDel, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), usernameToDel, uname, pwd, noAuth, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			error = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Carries two auth outputs. noAuthSupervisor is read at 2, and noAuthSubordinate at 5,
		/// after unameToActivate and activationKey. error and errorActivate close the list at 6 and
		/// 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.activateUserSubordinate")]
		public int activateUserSubordinate([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string unameSupervisor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwdSupervisor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuthSupervisor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string unameToActivate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string activationKey, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuthSubordinate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> errorActivate) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), unameSupervisor, pwdSupervisor, noAuthSupervisor, unameToActivate, activationKey, noAuthSubordinate, error, errorActivate);
			noAuthSupervisor = ((System.Nullable<int>)(result.GetParameterValue(2)));
			noAuthSubordinate = ((System.Nullable<int>)(result.GetParameterValue(5)));
			error = ((System.Nullable<int>)(result.GetParameterValue(6)));
			errorActivate = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// Has a single ref parameter, read back at index 0, and no credentials. ver carries the
		/// result, alongside the return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getDbVersion")]
		public int getDbVersion([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> ver) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ver);
			ver = ((System.Nullable<int>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// Has twenty parameters. The tag, fsh and ext inputs with their owner ids fill 0 to 7,
		/// idColor 8 and parentMustBeFavorites 9. The outputs r, g, b are at 10 to 12, errCode 13
		/// and errFshName 14. uname and pwd take 15 and 16, noAuth 17, and unameSupervisor and
		/// pwdSupervisor end the list as inputs at 18 and 19.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.createTabble")]
		public ISingleResult<createTabbleResult> createTabble([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string tagName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tagIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fshName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> fshIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fshPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string fshDiskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string extExt, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> extIdOwner, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idColor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> parentMustBeFavorites, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> r, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> g, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> b, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> errCode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string errFshName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string unameSupervisor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwdSupervisor) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tagName, tagIdOwner, fshName, fshIdOwner, fshPath, fshDiskId, extExt, extIdOwner, idColor, parentMustBeFavorites, r, g, b, errCode, errFshName, uname, pwd, noAuth, unameSupervisor, pwdSupervisor);
			r = ((System.Nullable<byte>)(result.GetParameterValue(10)));
			g = ((System.Nullable<byte>)(result.GetParameterValue(11)));
			b = ((System.Nullable<byte>)(result.GetParameterValue(12)));
			errCode = ((System.Nullable<int>)(result.GetParameterValue(13)));
			errFshName = ((string)(result.GetParameterValue(14)));
			// noAuth is read at 17, not 15, because uname and pwd sit between it and errFshName.
			// The two supervisor inputs after it are not read back.
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(17)));
			return ((ISingleResult<createTabbleResult>)(result.ReturnValue));
		}
		/// <summary>
		/// A single groupName input with no credentials. Rows map to
		/// getAllUserIdsOfGroupNameResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getAllUserIdsOfGroupName")]
		public ISingleResult<getAllUserIdsOfGroupNameResult> getAllUserIdsOfGroupName([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), groupName);
			return ((ISingleResult<getAllUserIdsOfGroupNameResult>)(result.ReturnValue));
		}
		/// <summary>
		/// Takes only credentials. noAuth is at index 2, and rows map to getGroupsOfUserResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getGroupsOfUser")]
		public ISingleResult<getGroupsOfUserResult> getGroupsOfUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getGroupsOfUserResult>)(result.ReturnValue));
		}
		/// <summary>
		/// groupName is an input at 3, between noAuth at 2 and the outputs idGroup at 4 and error
		/// at 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.createGroup")]
		public int createGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idGroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, groupName, idGroup, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			idGroup = ((System.Nullable<int>)(result.GetParameterValue(4)));
			error = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// oldCmdLine, newCmdLine and idOwner are inputs only, with no credentials. The int return
		/// code is the whole result.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.moveGeneric")]
		public int moveGeneric([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string oldCmdLine, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string newCmdLine, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOwner) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), oldCmdLine, newCmdLine, idOwner);
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// label is a ref string read back at index 1. The caller's value is sent in as the
		/// parameter's input value first.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getDiskLabelOfDiskId")]
		public int getDiskLabelOfDiskId([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string label) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), diskId, label);
			label = ((string)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// diskId and label are inputs, and error is the third parameter, read at index 2. No
		/// credentials are passed.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.setDiskLabelOfDiskId")]
		public int setDiskLabelOfDiskId([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string label, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), diskId, label, error);
			error = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// groupName, uname and pwd are inputs. noAuth and error come back from indices 3 and 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.addSyncGroup")]
		public int addSyncGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), groupName, uname, pwd, noAuth, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			error = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// The procedure name comes from the FunctionAttribute, not from the C# method name, so the
		/// capitalised method still reaches dbo.AddFolderToSyncGroup. noAuth is read at 5 and error
		/// at 6.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AddFolderToSyncGroup")]
		public int AddFolderToSyncGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string partialPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), partialPath, diskId, groupName, uname, pwd, noAuth, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			error = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// Maps to the same dbo.addSyncGroup procedure as addSyncGroup, with an identical parameter
		/// list and output positions. The suffix only keeps the C# name distinct, so a call to
		/// either wrapper runs the same procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.addSyncGroup")]
		public int addSyncGroup1([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), groupName, uname, pwd, noAuth, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(3)));
			error = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// partialPath and diskId identify the folder. Three outputs close the list: noAuth 4,
		/// groupName 5 and idGroup 6.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getSyncGroupOfFolderForUser")]
		public int getSyncGroupOfFolderForUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string partialPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> idGroup) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), partialPath, diskId, uname, pwd, noAuth, groupName, idGroup);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(4)));
			groupName = ((string)(result.GetParameterValue(5)));
			idGroup = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// groupName is an input at 3, between noAuth at 2 and error at 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.deleteSyncGroup")]
		public int deleteSyncGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, groupName, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			error = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// filter follows noAuth as an input only. noAuth is read at 2, and rows map to
		/// getSyncGroupsOfUserResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getSyncGroupsOfUser")]
		public ISingleResult<getSyncGroupsOfUserResult> getSyncGroupsOfUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string filter) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, filter);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getSyncGroupsOfUserResult>)(result.ReturnValue));
		}
		/// <summary>
		/// checkPermission is sent as an Int, not a Bit, so it is passed as a nullable int. noAuth
		/// and error come back from 5 and 6.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.removeFolderFromSyncGroup")]
		public int removeFolderFromSyncGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string partialPath, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> checkPermission, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), partialPath, diskId, checkPermission, uname, pwd, noAuth, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(5)));
			error = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// The @ prefix lets C# use the keywords in and out as parameter names, and
		/// ParameterAttribute Name sets their SQL names explicitly. Of the fourteen parameters, the
		/// outputs are noAuth 2, res 6, info1 to info4 at 7 to 10, out 12 and dbVersion 13. in, at
		/// 11, is an input sitting among them.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.userTests")]
		public int userTests([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> kindOfTest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string machineName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string windowsUsername, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> res, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string info1, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string info2, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> info3, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> info4, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="in", DbType="Int")] System.Nullable<int> @in, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="out", DbType="Int")] ref System.Nullable<int> @out, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> dbVersion) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, kindOfTest, machineName, windowsUsername, res, info1, info2, info3, info4, @in, @out, dbVersion);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			res = ((System.Nullable<int>)(result.GetParameterValue(6)));
			info1 = ((string)(result.GetParameterValue(7)));
			info2 = ((string)(result.GetParameterValue(8)));
			info3 = ((System.Nullable<int>)(result.GetParameterValue(9)));
			info4 = ((System.Nullable<int>)(result.GetParameterValue(10)));
			// Index 11 is skipped because in is an input only. out follows it at 12.
			@out = ((System.Nullable<int>)(result.GetParameterValue(12)));
			dbVersion = ((System.Nullable<int>)(result.GetParameterValue(13)));
			return ((int)(result.ReturnValue));
		}
		/// <summary>
		/// groupName is an input at 3. groupOwnerName and groupOwnerId follow it as outputs at 4
		/// and 5, after noAuth at 2.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getFoldersInSyncGroup")]
		public ISingleResult<getFoldersInSyncGroupResult> getFoldersInSyncGroup([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] ref string groupOwnerName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> groupOwnerId) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, groupName, groupOwnerName, groupOwnerId);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			groupOwnerName = ((string)(result.GetParameterValue(4)));
			groupOwnerId = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((ISingleResult<getFoldersInSyncGroupResult>)(result.ReturnValue));
		}
		/// <summary>
		/// groupName sits at 3, between the outputs noAuth at 2 and error at 4. Rows map to
		/// resyncGroupNowResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.resyncGroupNow")]
		public ISingleResult<resyncGroupNowResult> resyncGroupNow([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string groupName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, groupName, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			error = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((ISingleResult<resyncGroupNowResult>)(result.ReturnValue));
		}
		/// <summary>
		/// The old and new paths and disk ids fill 3 to 6, and simulate is an input bit at 7. moved
		/// and error follow as outputs at 8 and 9, after noAuth at 2.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.moveSingleCtWithTags")]
		public ISingleResult<moveSingleCtWithTagsResult> moveSingleCtWithTags([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pathOld, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pathNew, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskIdOld, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string diskIdNew, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> simulate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> moved, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> error) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth, pathOld, pathNew, diskIdOld, diskIdNew, simulate, moved, error);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			moved = ((System.Nullable<bool>)(result.GetParameterValue(8)));
			error = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((ISingleResult<moveSingleCtWithTagsResult>)(result.ReturnValue));
		}
		/// <summary>
		/// Takes only credentials. noAuth is read at 2, and rows map to getFixedUserDataResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.getFixedUserData")]
		public ISingleResult<getFixedUserDataResult> getFixedUserData([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string uname, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> noAuth) {
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uname, pwd, noAuth);
			noAuth = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((ISingleResult<getFixedUserDataResult>)(result.ReturnValue));
		}
		/// <summary>
		/// A single AttributeMappingSource is shared by every instance. It builds the model from
		/// this class's attributes when first needed and then reuses it. Static field initializers
		/// run before any constructor executes, so declaring the field last does not leave it null
		/// when the constructors pass it to the base class.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
	}
}
