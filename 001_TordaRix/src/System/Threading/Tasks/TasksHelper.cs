using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace System.Threading.Tasks
{
	public static class TaskExtensions
	{
		/// <summary>
		/// Stops the Compiler from complaining about not awaiting
		/// an asynchronous method call
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void Forget(this Task task)
		{
		}
	}

	public static class TasksHelper {
		/// <summary>
		/// Instance of a task which has been completed successfully.
		/// </summary>
		public static readonly Task SuccessTask = Task.FromResult<object>(null);
	}
}
