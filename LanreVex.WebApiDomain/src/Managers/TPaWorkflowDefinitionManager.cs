/*
 * Reads workflow definitions through the context's entity set, and lists the workflows tied to a
 * form by calling a stored procedure over the context's own connection. The query methods return
 * deferred queries or a single match. GetDocumentWorkflows opens the shared connection if it is
 * closed, maps each returned row to a result object, and closes the connection before returning.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace LanreVex.WebApiDomain.Managers;

public class TPaWorkflowDefinitionManager : BaseManager<TPaWorkflowDefinition>,
											ITPaWorkflowDefinitionManager
{

	public TPaWorkflowDefinitionManager(PantheonDbContext context) : base(context)
	{
	}

	public IQueryable<TPaWorkflowDefinition> Get()
	{
		// The set is returned unexecuted, so any filters the caller adds run in the database.
		return DbEntitySet;
	}

	public TPaWorkflowDefinition? GetByIdentifier(string identifier)
	{
		// Returns null when no definition has this identifier; with several matches, which one
		// comes first is not fixed because no order is applied.
		return DbEntitySet.FirstOrDefault(q => q.acIdentify == identifier);
	}

	public IQueryable<TPaWorkflowDefinition> Get(string filter)
	{
		// An empty or null filter returns every definition; otherwise the name must match exactly.
		return DbEntitySet.Where(q => string.IsNullOrEmpty(filter) || q.acName == filter);
	}

	public List<WorkflowIntegrateToForm> GetDocumentWorkflows(GetFormWorkflowsModel model)
	{
		// Stays empty when the procedure returns no rows.
		var result = new List<WorkflowIntegrateToForm>();

		DbConnection cn = Context.Database.GetDbConnection();
		{
			using (DbCommand cmd = cn.CreateCommand())
			{
				cmd.CommandText = "pPA_WorkflowIntegrateToForm";
				cmd.CommandType = CommandType.StoredProcedure;
				// The parameters are SqlParameter objects, so the context's connection must be a
				// SQL Server one.
				cmd.Parameters.Add(new SqlParameter("@p_cFormName", model.FormName));
				cmd.Parameters.Add(new SqlParameter("@p_cFormName2", model.FormName2));
				cmd.Parameters.Add(new SqlParameter("@p_cWizardType", model.WizardType));

				if (cmd.Connection.State != ConnectionState.Open)
				{
					cmd.Connection.Open();
				}

				using DbDataReader dr = cmd.ExecuteReader();

				if (dr.HasRows)
				{
					while (dr.Read())
					{
						// NULL columns map to 0 or an empty string rather than failing the read.
						result.Add(new WorkflowIntegrateToForm()
						{
							WorkflowId = !dr.IsDBNull(dr.GetOrdinal("anWorkflowId")) ? dr.GetInt32(dr.GetOrdinal("anWorkflowId")) : 0,
							Name = !dr.IsDBNull(dr.GetOrdinal("acName")) ? dr.GetString(dr.GetOrdinal("acName")) : string.Empty,
							Note = !dr.IsDBNull(dr.GetOrdinal("acNote")) ? dr.GetString(dr.GetOrdinal("acNote")) : string.Empty,
							IntegrateName = !dr.IsDBNull(dr.GetOrdinal("acIntegrateName")) ? dr.GetString(dr.GetOrdinal("acIntegrateName")) : string.Empty,
							WizardType = !dr.IsDBNull(dr.GetOrdinal("acWizardType")) ? dr.GetString(dr.GetOrdinal("acWizardType")) : string.Empty,
						});
					}
				}

				// The reader must be closed before the connection is closed.
				dr.Close();
			}

			cn.Close();

			return result;
		}
	}
}
