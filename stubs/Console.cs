// Replacement of Opencoding's debug console (Opencoding.CommandHandlerSystem): the CommandHandler attribute,
// registration of an object's handlers, and the console's entry that runs a typed line such as "FPSOPEN 1".
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Opencoding.CommandHandlerSystem
{
	[AttributeUsage(AttributeTargets.Method)]
	public class CommandHandler : Attribute
	{
		public string Name { get; set; }
		public string Description { get; set; }
	}

	public static class CommandHandlers
	{
		static readonly List<(object target, MethodInfo method, string name)> handlers = new List<(object, MethodInfo, string)>();

		public static void RegisterCommandHandlers(object target)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.GetCustomAttribute<CommandHandler>() is CommandHandler attribute)
					handlers.Add((target, m, attribute.Name ?? m.Name));
		}

		public static void UnregisterCommandHandlers(object target)
		{
			handlers.RemoveAll(h => h.target == target);
		}

		/// <summary>Runs a typed line: the handler found by name, its arguments converted to the parameter types.</summary>
		public static void Execute(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			foreach (var h in handlers)
			{
				ParameterInfo[] parameters = h.method.GetParameters();
				if (!string.Equals(h.name, words[0], StringComparison.OrdinalIgnoreCase) || parameters.Length != words.Length - 1) continue;
				var args = new object[parameters.Length];
				try
				{
					for (int i = 0; i < args.Length; i++)
						args[i] = Convert.ChangeType(words[i + 1], parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (FormatException)
				{
					Console.WriteLine("[Console] bad arguments for " + h.name);
					return;
				}
				h.method.Invoke(h.target, args);
				return;
			}
			Console.WriteLine("[Console] unknown command: " + words[0]);
		}
	}
}
