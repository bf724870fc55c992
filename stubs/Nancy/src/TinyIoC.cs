// Replaces the Nancy 1.x TinyIoC subset Director (005) uses, written from its callers.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace Nancy.TinyIoc
{
	/// <summary>
	/// Instances and interface registrations are single; a concrete type registered as itself, or never
	/// registered, is built anew on each resolve from its widest constructor. A parameter nothing is
	/// registered for takes its default value when it has one.
	/// </summary>
	public sealed class TinyIoCContainer
	{
		readonly ConcurrentDictionary<Type, Func<object>> registrations = new ConcurrentDictionary<Type, Func<object>>();

		public void Register<TRegister>(TRegister instance) where TRegister : class => registrations[typeof(TRegister)] = () => instance;

		public void Register<TRegister>() where TRegister : class => registrations[typeof(TRegister)] = () => Build(typeof(TRegister));

		public void Register<TRegister, TImplementation>() where TRegister : class where TImplementation : class, TRegister
		{
			var single = new Lazy<object>(() => Build(typeof(TImplementation)), LazyThreadSafetyMode.PublicationOnly);
			registrations[typeof(TRegister)] = () => single.Value;
		}

		internal object Resolve(Type type) => registrations.TryGetValue(type, out var get) ? get() : Build(type);

		object Build(Type type)
		{
			var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
			return ctor.Invoke(ctor.GetParameters()
				.Select(p => p.HasDefaultValue && !registrations.ContainsKey(p.ParameterType) ? p.DefaultValue : Resolve(p.ParameterType)).ToArray());
		}
	}
}
