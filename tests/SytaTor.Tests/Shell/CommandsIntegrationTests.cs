/*
 * Checks the defaults that the shorter CommandsIntegration.Add overloads fill in. Leaving out the
 * image id gives -1 and leaving out the behaviour gives CommandBehaviour.None. A behaviour that is
 * passed keeps exactly the flags given, with no others.
 */
using Devart.Shell;
using Xunit;

namespace SytaTor.Tests.Shell
{
	public class CommandsIntegrationTests
	{
		[Fact]
		public void ShortAddFormsRegisterTheCommandWithNoImageAndNoBehaviour()
		{
			var commands = new CommandsIntegration();
			commands.AddGroup("SqlUnitTest");

			commands.Add("UnitTests", "SqlUnitTest", "Tools", "Unit Tests", "Unit Tests");
			commands.Add("ManageTests", "SqlUnitTest", "Tools", "Manage", "Manage", 10401);
			commands.Add("InstallTestingFramework", "SqlUnitTest", "Tools", "Install", "Install", 10400, CommandBehaviour.RequiresDatabase | CommandBehaviour.UseDefaultConnection);

			Assert.True(commands.ContainsGroup("SqlUnitTest"));
			Assert.True(commands.Contains("UnitTests", "SqlUnitTest"));
			// Contains matches on both the command name and the group.
			Assert.False(commands.Contains("UnitTests", "Other"));
			// Dictionary.Add throws on a duplicate key, so indexing by name also checks that each
			// command is listed once.
			var byName = new System.Collections.Generic.Dictionary<string, CommandDefinition>();
			foreach (var command in commands.Commands)
			{
				byName.Add(command.Name, command);
			}
			Assert.Equal(-1, byName["UnitTests"].ImageId);
			Assert.Equal(CommandBehaviour.None, byName["UnitTests"].Behaviour);
			Assert.Equal(10401, byName["ManageTests"].ImageId);
			Assert.Equal(CommandBehaviour.None, byName["ManageTests"].Behaviour);
			CommandBehaviour install = byName["InstallTestingFramework"].Behaviour;
			Assert.True(install.HasFlag(CommandBehaviour.RequiresDatabase));
			Assert.True(install.HasFlag(CommandBehaviour.UseDefaultConnection));
			Assert.False(install.HasFlag(CommandBehaviour.RequiresInstance));
			Assert.False(install.HasFlag(CommandBehaviour.Contextual));
			Assert.False(install.HasFlag(CommandBehaviour.Checkable));
		}
	}
}
