namespace strange.extensions.mediation.api
{
	/// <summary>
	/// autoRegisterWithContext is read-only; the other two flags can be set from outside.
	/// </summary>
	public interface IView
	{
		///Determines whether the view requires injection and mediation for its dependencies.
		bool requiresContext{get;set;}
		
		///Indicates whether the view has been registered with the context
		bool registeredWithContext{get;set;}
		
		///Indicates whether the view has been set to autoregister.
		bool autoRegisterWithContext { get; }
	}
}
