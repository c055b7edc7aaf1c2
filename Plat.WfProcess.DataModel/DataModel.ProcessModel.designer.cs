namespace Plat.WfProcess.DataModel
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_SSIP_WfActivityInstanceTasks")]
	public class vw_SSIP_WfActivityInstanceTasks
	{
		
		private long _TaskID;
		
		private System.Guid _ProcessInstanceGUID;
		
		private System.Guid _ActivityInstanceGUID;
		
		private long _ApplicationInstanceID;
		
		private System.Guid _ProcessGUID;
		
		private string _ProcessName;
		
		private System.Guid _ActivityGUID;
		
		private string _ActivityName;
		
		private short _ActivityTypeID;
		
		private short _TaskTypeID;
		
		private long _AssignedToUserID;
		
		private string _AssignedToUserName;
		
		private System.DateTime _CreatedDateTime;
		
		private System.Nullable<System.DateTime> _EndedDateTime;
		
		private System.Nullable<long> _EndedByUserID;
		
		private string _EndedByUserName;
		
		private byte _IsTaskCompleted;
		
		private short _ActivityState;
		
		private byte _IsActivityCompleted;
		
		private byte _RecordStatusInvalid;
		
		public vw_SSIP_WfActivityInstanceTasks()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskID", DbType="BigInt NOT NULL")]
		public long TaskID
		{
			get
			{
				return this._TaskID;
			}
			set
			{
				if ((this._TaskID != value))
				{
					this._TaskID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessInstanceGUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProcessInstanceGUID
		{
			get
			{
				return this._ProcessInstanceGUID;
			}
			set
			{
				if ((this._ProcessInstanceGUID != value))
				{
					this._ProcessInstanceGUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityInstanceGUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ActivityInstanceGUID
		{
			get
			{
				return this._ActivityInstanceGUID;
			}
			set
			{
				if ((this._ActivityInstanceGUID != value))
				{
					this._ActivityInstanceGUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationInstanceID", DbType="BigInt NOT NULL")]
		public long ApplicationInstanceID
		{
			get
			{
				return this._ApplicationInstanceID;
			}
			set
			{
				if ((this._ApplicationInstanceID != value))
				{
					this._ApplicationInstanceID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessGUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProcessGUID
		{
			get
			{
				return this._ProcessGUID;
			}
			set
			{
				if ((this._ProcessGUID != value))
				{
					this._ProcessGUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ProcessName
		{
			get
			{
				return this._ProcessName;
			}
			set
			{
				if ((this._ProcessName != value))
				{
					this._ProcessName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityGUID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ActivityGUID
		{
			get
			{
				return this._ActivityGUID;
			}
			set
			{
				if ((this._ActivityGUID != value))
				{
					this._ActivityGUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ActivityName
		{
			get
			{
				return this._ActivityName;
			}
			set
			{
				if ((this._ActivityName != value))
				{
					this._ActivityName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityTypeID", DbType="SmallInt NOT NULL")]
		public short ActivityTypeID
		{
			get
			{
				return this._ActivityTypeID;
			}
			set
			{
				if ((this._ActivityTypeID != value))
				{
					this._ActivityTypeID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskTypeID", DbType="SmallInt NOT NULL")]
		public short TaskTypeID
		{
			get
			{
				return this._TaskTypeID;
			}
			set
			{
				if ((this._TaskTypeID != value))
				{
					this._TaskTypeID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssignedToUserID", DbType="BigInt NOT NULL")]
		public long AssignedToUserID
		{
			get
			{
				return this._AssignedToUserID;
			}
			set
			{
				if ((this._AssignedToUserID != value))
				{
					this._AssignedToUserID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssignedToUserName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string AssignedToUserName
		{
			get
			{
				return this._AssignedToUserName;
			}
			set
			{
				if ((this._AssignedToUserName != value))
				{
					this._AssignedToUserName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedDateTime
		{
			get
			{
				return this._CreatedDateTime;
			}
			set
			{
				if ((this._CreatedDateTime != value))
				{
					this._CreatedDateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndedDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndedDateTime
		{
			get
			{
				return this._EndedDateTime;
			}
			set
			{
				if ((this._EndedDateTime != value))
				{
					this._EndedDateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndedByUserID", DbType="BigInt")]
		public System.Nullable<long> EndedByUserID
		{
			get
			{
				return this._EndedByUserID;
			}
			set
			{
				if ((this._EndedByUserID != value))
				{
					this._EndedByUserID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndedByUserName", DbType="NVarChar(50)")]
		public string EndedByUserName
		{
			get
			{
				return this._EndedByUserName;
			}
			set
			{
				if ((this._EndedByUserName != value))
				{
					this._EndedByUserName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTaskCompleted", DbType="TinyInt NOT NULL")]
		public byte IsTaskCompleted
		{
			get
			{
				return this._IsTaskCompleted;
			}
			set
			{
				if ((this._IsTaskCompleted != value))
				{
					this._IsTaskCompleted = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityState", DbType="SmallInt NOT NULL")]
		public short ActivityState
		{
			get
			{
				return this._ActivityState;
			}
			set
			{
				if ((this._ActivityState != value))
				{
					this._ActivityState = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActivityCompleted", DbType="TinyInt NOT NULL")]
		public byte IsActivityCompleted
		{
			get
			{
				return this._IsActivityCompleted;
			}
			set
			{
				if ((this._IsActivityCompleted != value))
				{
					this._IsActivityCompleted = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecordStatusInvalid", DbType="TinyInt NOT NULL")]
		public byte RecordStatusInvalid
		{
			get
			{
				return this._RecordStatusInvalid;
			}
			set
			{
				if ((this._RecordStatusInvalid != value))
				{
					this._RecordStatusInvalid = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
