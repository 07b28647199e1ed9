using System.Collections;
using System.Collections.Generic;
using Eco.ObjectRepresentation;

namespace ValvoTix.EcoExtensions.Validation {
	/// <summary>
	/// Defines a provider of constraints based on an object or an object list.
	/// </summary>
	public interface IConstraintProvider {
		/// <summary>
		/// Returns an ArrayList of IConstraint objects for a specified instance that
		/// represents the constraints in the modeled type.
		/// </summary>
		/// <param name="instance">The instance for which to retrieve constraints.</param>
		/// <param name="constraints">An ArrayList which will contain IConsraint objects upon method return.</param>
		void GetConstraintsForObject( Eco.ObjectRepresentation.IObject instance, ref System.Collections.ArrayList constraints);

		/// <summary>
		/// Returns a List of type IConstraint objects for a specified instance that
		/// represents the constraints in the modeled type.
		/// </summary>
		/// <param name="instance">The instance for which to retrieve constraints.</param>
		/// <param name="constraints">A List which will contain IConsraint objects upon method return.</param>
		void GetConstraintsForObject(Eco.ObjectRepresentation.IObject instance, List<ValvoTix.EcoExtensions.Validation.IConstraint> constraints);

		/// <summary>
		/// Gets a list of IConstraint objects from an IObjectList instance.
		/// </summary>
		/// <param name="objectList">The IObjectList instance to retrieve constraints from its objects.</param>
		/// <param name="constraints">A List instance which will contain IConsraint objects upon method return.</param>
		void GetConstraintsForObjects(Eco.ObjectRepresentation.IObjectList objectList, List<ValvoTix.EcoExtensions.Validation.IConstraint> constraints);

		/// <summary>
		/// Gets a list of IConstraint objects from an IObjectList instance.
		/// </summary>
		/// <param name="objectList">The IObjectList instance to retrieve constraints from its objects.</param>
		/// <param name="constraints">An ArrayList which will contain IConsraint objects upon method return.</param>
		void GetConstraintsForObjects(Eco.ObjectRepresentation.IObjectList objectList, ref System.Collections.ArrayList constraints);
	}

	/// <summary>
	/// Defines a constraint instance which can be used to validate an object instance.
	/// </summary>
	public interface IConstraint {
		/// <summary>
		/// The object instance for which the constraint is defined on. Read-only.
		/// </summary>
		Eco.ObjectRepresentation.IObject Instance { get; }
		/// <summary>
		/// The name of the constraint. Read-only.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// A constraint expression. Read-only.
		/// </summary>
		string Expression { get; }
		/// <summary>
		/// True upon validation of Instance, False otherwise.
		/// </summary>
		bool IsValid { get; }
	}
}
