/*
 * Copies a WfParameterSsh row into a flat, settable DTO holding host, port, machine, credentials,
 * certificates and script, along with the parameter and type ids.
 */
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterSSHDto
    {
        public Int32 ID { get; set; }

        public Int32? ID_WF_Parameter { get; set; }

        public Int32 ID_DataSourceType { get; set; }

        public String Host { get; set; }

        public String Username { get; set; }

        public String Password { get; set; }

        public String Script { get; set; }

        public Int32 ID_Control_Type { get; set; }

        public String Passphrase { get; set; }

        public String Certificate { get; set; }

        /// <summary>
        /// Nullable and copied as is, so a row without a port gives null here rather than a number.
        /// </summary>
        public Int32? Port { get; set; }

        public String UserCert { get; set; }

        public String Machine { get; set; }

        /// <summary>
        /// The copying constructor does not read this from the row, so it stays false unless a
        /// caller sets it.
        /// </summary>
        public Boolean Interactivity { get; set; }

        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }

        public virtual DataSourceTypeEnum DataSource_Type { get; set; }

        public virtual WorkflowParameterDto WF_Parameter { get; set; }

        public WfParameterSSHDto()
        {

        }

        /// <summary>
        /// Copies each column it reads one for one; Custom_Control_Type, DataSource_Type and
        /// WF_Parameter are left at their defaults.
        /// </summary>
        public WfParameterSSHDto(WfParameterSsh source)
        {
            this.ID = source.Id;
            this.ID_WF_Parameter = source.IdWfParameter;
            this.ID_DataSourceType = source.IdDataSourceType;
            this.Host = source.Host;
            this.Username = source.Username;
            this.Password = source.Password;
            this.Script = source.Script;
            this.ID_Control_Type = source.IdControlType;
            this.Passphrase = source.Passphrase;
            this.Certificate = source.Certificate;
            this.Port = source.Port;
            this.UserCert = source.UserCert;
            this.Machine = source.Machine;
        }
    }
}
