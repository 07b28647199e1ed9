using System;
using Eco.ObjectRepresentation;

namespace ValvoTix.EcoExtensions.Validation {
	/// <summary>
	/// Event aruments to a CreateConstraintHandler delegate.
	/// </summary>
	public class CreateConstraintArgs : System.EventArgs {
		/// <summary>
		/// Initializes a new instance of CreateConstraintArgs.
		/// </summary>
		/// <param name="instance">The object instance to create the constraint for.</param>
		/// <param name="name">The constraint's name.</param>
		/// <param name="expression">The constraint expression.</param>
		/// <exception cref="System.ArgumentNullException">Instance, Name and Expression parameters cannot be null. Name and Expression cannot be empty strings</exception>
		public CreateConstraintArgs(Eco.ObjectRepresentation.IObject instance, string name, string expression) : base() {
			// These checks also run for every modeled constraint passed by
			// ModeledConstraintProvider when a handler is attached, so an unnamed or empty-bodied
			// model constraint makes the provider throw.
			if( instance == null )
				throw new ArgumentNullException( "Instance cannot be null" );
			// An empty name is rejected the same as null, both as ArgumentNullException.
			if( name == null || name == "" )
				throw new ArgumentNullException("Name cannot be null");
			if( expression == null || expression == "" )
				throw new ArgumentNullException("Expression cannot be null");

			// Instance, Name and Expression are readonly, so a handler can only choose the
			// Constraint, not change what it is built for.
			Instance = instance;
			Name = name;
			Expression = expression;
		}

		/// <summary>
		/// The Instance property is read-only.
		/// </summary>
		public readonly Eco.ObjectRepresentation.IObject Instance;
		/// <summary>
		/// The Name property is read-only.
		/// </summary>
		public readonly string Name;
		/// <summary>
		/// The Expression property is read-only.
		/// </summary>
		public readonly string Expression;

		/// <summary>
		/// An IConstraint instance. If left to null an internal, default type constraint will be used.
		/// </summary>
		public ValvoTix.EcoExtensions.Validation.IConstraint Constraint = null;
	}
}
