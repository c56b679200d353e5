/*
 * Times actions and functions with a Stopwatch and logs each timing as it finishes. Every result
 * stays in one static list until Clear is called, so WriteSummary can print them all as an aligned
 * table. The Expression overloads compile the lambda and build the message from it. The function
 * overloads go through TimedAction by capturing the result in a closure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Backbone.Utilities

{
	public static class Profiler
	{
		private static readonly List<ProfilingResult> _results = new List<ProfilingResult>();

		public static void TimedAction(Expression<Action> workToDo)
		{
			Action action = workToDo.Compile();
			string message = CreateMessage(workToDo);
			TimedAction(message, action);
		}

		public static void TimedAction(string message, Action action)
		{
			var stopwatch = new Stopwatch();
			try
			{
				// Timing is recorded in the finally block, so an action that throws is still
				// logged and stored before the exception moves up.
				stopwatch.Start();
				action.Invoke();
			}
			finally
			{
				stopwatch.Stop();
				// The message is itself a format string and {0} receives the elapsed milliseconds.
				// That is why CreateMessage doubles any literal braces.
				string messageWithTiming = string.Format(message, stopwatch.Elapsed.TotalMilliseconds);
				var profilingResult = new ProfilingResult(messageWithTiming, stopwatch.Elapsed);
				Logging.Note.WriteLine(profilingResult.ToString());
				_results.Add(profilingResult);
			}
		}

		public static T TimedFunction<T>(string message, Func<T> func)
		{
			T result = default(T);
			// If func throws, result is never assigned, but the exception moves up, so the default
			// value is never returned.
			TimedAction(message, () => { result = func.Invoke(); });
			return result;
		}

		public static T TimedFunction<T>(Expression<Func<T>> workToDo)
		{
			Func<T> func = workToDo.Compile();
			string message = CreateMessage(workToDo);
			return TimedFunction(message, func);
		}

		private static string CreateMessage(LambdaExpression workToDo)
		{
			// A plain call such as () => Load() gives "[Profiling] Load". Any other body uses the
			// full lambda text, with its braces escaped so that the later string.Format leaves
			// them alone.
			return workToDo.Body is MethodCallExpression
			       	? string.Format("[Profiling] {0}", ((workToDo.Body as MethodCallExpression).Method).Name)
			       	: string.Format("[Profiling] {0}", workToDo.ToString().Replace("{", "{{").Replace("}", "}}"));
		}

		public static void Clear()
		{
			_results.Clear();
		}

		public static void WriteSummary()
		{
			if (!_results.Any())
			{
				return;
			}

			// The longest message sets the padding width so the millisecond column lines up; the
			// Any check above keeps Max from throwing on an empty list.
			int longest = _results.Select(m => m.Message.Length).Max();

			_results.ForEach(m => Logging.Note.WriteLine("{0} : {1,10:0} ms", m.Message.PadRight(longest),
			                                                     m.Elapsed.TotalMilliseconds));
		}

		private struct ProfilingResult
		{
			public readonly string Message;
			public readonly TimeSpan Elapsed;

			public ProfilingResult(string message, TimeSpan elapsed)
				: this()
			{
				Message = message;
				Elapsed = elapsed;
			}

			public override string ToString()
			{
				return string.Format("{0} : {1:0} ms", Message, Elapsed.TotalMilliseconds);
			}
		}
	}
}
