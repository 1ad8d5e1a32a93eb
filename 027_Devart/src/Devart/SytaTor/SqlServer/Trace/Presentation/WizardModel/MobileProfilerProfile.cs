/*
 * Holds a snapshot of trace session settings, built either from the live wizard model or from a
 * saved XML profile document. Both constructors fill the same state: a column name to type map,
 * file rollover options, stop-at settings, and whether trace data goes to a file along with its
 * name. Only the wizard constructor sets the template, and only when the wizard reports it can
 * execute, so GetMobileProfilerTemplate may return null. After construction, only the save flag
 * and the file name can still change, through their public setters.
 */
using GDzv;
using System;
using System.Collections.Generic;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel
{
	internal class MobileProfilerProfile
	{
		private EventSession sqlProfilerDocument;

		private FileRolloverOptions sessionSettings;

		private IDictionary<string, Type> traceColumns;

		private bool stopTraceEnabled;

		private DateTime stopTraceAt;

		private bool isSaveDataToFile;

		private string fileName;

		private MobileProfilerTemplate mobileProfilerTemplate;

		public MobileProfilerProfile(EventSession sqlProfilerDocument, TraceModel wizardPresenter)
		{
			Argument.VerifyNotNull(wizardPresenter, "wizardPresenter");
			this.SetTraceColumns(new Dictionary<string, Type>());
			// Columns are keyed by name, so if two wizard columns share a name, the later one's
			// type wins.
			foreach (ColumnInfo column in wizardPresenter.ColumnsPresenter.TraceColumns)
			{
				this.GetTraceColumns()[column.Name] = column.DataType;
			}
			this.SetSqlProfilerDocument(sqlProfilerDocument);
			this.FileRolloverOptions = wizardPresenter.FileRolloverOptions;
			this.StopTraceEnabled = wizardPresenter.ProfileSettings.StopTraceEnabled;
			this.StopTraceAt = wizardPresenter.ProfileSettings.StopTraceAt;
			this.SetIsSaveDataToFile(wizardPresenter.SaveDataToFile);
			// The file name is copied only when saving is on; otherwise it stays null.
			if (this.IsSaveDataToFile())
			{
				this.SetFileName(wizardPresenter.ProfileSettings.TraceFileName);
			}
			if (wizardPresenter.CanExecuteWizard())
			{
				this.SetMobileProfilerTemplate(wizardPresenter.ProfileSettings.Template);
			}
		}

		public MobileProfilerProfile(XmlProfilerDocument xmlProfilerDocument, EventSession sqlProfilerDocument)
		{
			Argument.VerifyNotNull(xmlProfilerDocument, "xmlProfilerDocument");
			this.SetSqlProfilerDocument(sqlProfilerDocument);
			this.SetTraceColumns(new Dictionary<string, Type>());
			foreach (XmlColumn column in xmlProfilerDocument.Columns)
			{
				// Type.GetType returns null for a type name it cannot resolve, so a column can end
				// up mapped to a null type.
				this.GetTraceColumns()[column.Name] = Type.GetType(column.TypeName);
			}
			// Rollover settings are copied field by field into a new options object rather than
			// taken from the document directly.
			this.FileRolloverOptions = new FileRolloverOptions
			{
				MaxFileSize = xmlProfilerDocument.FileRolloverOptions.MaxFileSize,
				RolloverFileEnabled = xmlProfilerDocument.FileRolloverOptions.RolloverFileEnabled,
				MaxRolloverFiles = xmlProfilerDocument.FileRolloverOptions.MaxRolloverFiles
			};
			// A stop time already in the past disables stopping, but the time itself is still
			// kept. For example, a saved stop at 10:00 loaded at 11:00 gives StopTraceEnabled
			// false and StopTraceAt 10:00.
			if (xmlProfilerDocument.StopSessionSettings.StopTraceAt < DateTime.Now)
			{
				this.StopTraceEnabled = false;
			}
			else
			{
				this.StopTraceEnabled = xmlProfilerDocument.StopSessionSettings.StopTraceEnabled;
			}
			this.StopTraceAt = xmlProfilerDocument.StopSessionSettings.StopTraceAt;
			// Saving is on only when the document has a trace file entry with a non-empty name; a
			// null entry or an empty name means no file.
			this.SetIsSaveDataToFile(xmlProfilerDocument.TraceFile != null && !string.IsNullOrEmpty(xmlProfilerDocument.TraceFile.FileName));
			if (this.IsSaveDataToFile())
			{
				this.SetFileName(xmlProfilerDocument.TraceFile.FileName);
			}
		}

		public EventSession GetSqlProfilerDocument()
		{
			return this.sqlProfilerDocument;
		}

		private void SetSqlProfilerDocument(EventSession value)
		{
			this.sqlProfilerDocument = value;
		}

		public FileRolloverOptions FileRolloverOptions
		{
			get
			{
				return this.sessionSettings;
			}
			private set
			{
				this.sessionSettings = value;
			}
		}

		public IDictionary<string, Type> GetTraceColumns()
		{
			return this.traceColumns;
		}

		private void SetTraceColumns(IDictionary<string, Type> value)
		{
			this.traceColumns = value;
		}

		public bool StopTraceEnabled
		{
			get
			{
				return this.stopTraceEnabled;
			}
			private set
			{
				this.stopTraceEnabled = value;
			}
		}

		public DateTime StopTraceAt
		{
			get
			{
				return this.stopTraceAt;
			}
			private set
			{
				this.stopTraceAt = value;
			}
		}

		public bool IsSaveDataToFile()
		{
			return this.isSaveDataToFile;
		}

		public void SetIsSaveDataToFile(bool value)
		{
			this.isSaveDataToFile = value;
		}

		public string GetFileName()
		{
			return this.fileName;
		}

		public void SetFileName(string value)
		{
			this.fileName = value;
		}

		public MobileProfilerTemplate GetMobileProfilerTemplate()
		{
			return this.mobileProfilerTemplate;
		}

		private void SetMobileProfilerTemplate(MobileProfilerTemplate value)
		{
			this.mobileProfilerTemplate = value;
		}
	}
}
