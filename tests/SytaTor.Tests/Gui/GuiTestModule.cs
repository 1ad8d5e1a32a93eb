/*
 * Supplies the shell with a test module and a document factory. GuiTestExportModule names both
 * types. GuiTestDocumentFactory opens TextBox documents for .guitest monikers. GuiTestModule adds
 * one command whose handler writes OutputText to the General output pane. Attach subscribes to the
 * shell's Closing event and Detach removes that handler, and both handlers add to static counters
 * that a test can read after the module is gone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// A module of the test assembly for the GUI host: one command in its own menu, whose handler
	/// writes to the output window, and a record of the shell's Closing and of its Detach.
	/// </summary>
	public class GuiTestExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			return new[] { typeof(GuiTestModule), typeof(GuiTestDocumentFactory) };
		}
	}

	/// <summary>
	/// Makes the test's text documents (monikers ending in .guitest).
	/// </summary>
	[DocumentFactory(Id)]
	internal class GuiTestDocumentFactory : IDocumentFactory
	{
		public const string Id = "0B7E61D2-3C44-4F5A-8E19-6A2D5C0F4B33";

		public Type GetDocumentType(string moniker)
		{
			// Case is ignored, so "A.GUITEST" matches too; any other moniker gets null instead of
			// a type.
			return moniker.EndsWith(".guitest", StringComparison.OrdinalIgnoreCase) ? typeof(GuiTestDocument) : null;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			// The moniker is not checked again here, and documentData is not used.
			return new GuiTestDocument(moniker);
		}
	}

	internal class GuiTestDocument : System.Windows.Forms.TextBox, IDocument
	{
		public GuiTestDocument(string moniker)
		{
			Moniker = moniker;
			// The box shows its own moniker, so the open document can be told apart on screen.
			Text = moniker;
		}

		public string Moniker { get; private set; }

		public IWindow Window { get; set; }
	}

	[Guid("5A0F3C41-6D0B-4B8E-9A52-3C1E2B7D9F10")]
	[Module("5A0F3C41-6D0B-4B8E-9A52-3C1E2B7D9F10", false)]
	internal class GuiTestModule : ModuleBase
	{
		public const string MenuText = "GuiTest";
		public const string CommandText = "Write to output";
		public const string OutputText = "The GUI test command ran.";

		/// <summary>
		/// These are static and never reset in this class, so counts add up over every module
		/// instance in the process; compare against a value read beforehand.
		/// </summary>
		public static int ClosingCount;
		public static int DetachCount;

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup("GuiTest");
			commands.Add("GuiTestWrite", "GuiTest", MenuText, CommandText, CommandText, 100, CommandBehaviour.None);
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			// Binds Write_Invoke by repeating the command id and group that RegisterCommands
			// passed to commands.Add.
			CommandTarget.RegisterCommandHandlers("GuiTestWrite", "GuiTest", Write_Invoke, null);
			ServiceManager.Shell.Closing += Shell_Closing;
		}

		public override void Detach()
		{
			// Removes the handler that Attach added, then counts the call before the base class
			// detaches.
			ServiceManager.Shell.Closing -= Shell_Closing;
			DetachCount++;
			base.Detach();
		}

		private static void Write_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			ServiceManager.Output.OutputString("General", OutputText, true);
			status = CommandStatus.Success;
		}

		private static void Shell_Closing(ref bool cancel)
		{
			// cancel is left as it is, so this handler never stops the shell from closing.
			ClosingCount++;
		}
	}
}
