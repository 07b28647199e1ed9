using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Eco.UmlRt;

namespace ValvoTix.EcoExtensions.Validation {
	/// <summary>
	/// Allows you to create IConstraint objects based on model constraints on objects.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(ModeledConstraintProvider), "ValvoTix.EcoExtensions.Validation.ModeledConstraintProvider.bmp")]
	[System.ComponentModel.ToolboxItem(true)]
	[Eco.Globalization.LocalizableCategory(typeof(Eco.Handles.HandlesStringRes), "ComponentCategoryValvoTix")]
	public class ModeledConstraintProvider : System.ComponentModel.Component, IConstraintProvider {
		/// <summary>
		/// Returns an ArrayList of IConstraint objects for a specified instance that
		/// represents the constraints in the modeled type.
		/// </summary>
		/// <param name="instance">The instance for which to retrieve constraints.</param>
		/// <param name="constraints">An ArrayList which will contain IConsraint objects upon method return.</param>
		public void GetConstraintsForObject (Eco.ObjectRepresentation.IObject instance, ref System.Collections.ArrayList constraints) {
			// Deleted objects yield no constraints, so a list that holds them only gains entries
			// for the live ones.
			if( ! instance.Deleted ) {
				// One constraint object is added per modeled constraint, in model order; the list
				// is appended to, never cleared, so repeated calls add duplicates.
				for( int i = 0 ; i < instance.UmlType.Constraints.Count ; i ++ ) {
					Eco.UmlRt.IConstraint con = instance.UmlType.Constraints[ i ];
					// OnCreateConstraint never returns null, but building its event args throws
					// when the name or body is null or empty and a handler is attached.
					constraints.Add( OnCreateConstraint( instance, con.Name, con.Body.Body ) );
				}
			}
		}

		/// <summary>
		/// Returns a List of type IConstraint objects for a specified instance that
		/// represents the constraints in the modeled type.
		/// </summary>
		/// <param name="instance">The instance for which to retrieve constraints.</param>
		/// <param name="constraints">A List which will contain IConsraint objects upon method return.</param>
		public void GetConstraintsForObject (Eco.ObjectRepresentation.IObject instance, System.Collections.Generic.List<ValvoTix.EcoExtensions.Validation.IConstraint> constraints) {
			// Same rules as the ArrayList overload: deleted objects are skipped and entries are
			// appended to what the caller's list already holds.
			if( ! instance.Deleted ) {
				for( int i = 0 ; i < instance.UmlType.Constraints.Count ; i ++ ) {
					Eco.UmlRt.IConstraint con = instance.UmlType.Constraints[ i ];
					constraints.Add( OnCreateConstraint( instance, con.Name, con.Body.Body ) );
				}
			}
		}

		/// <summary>
		/// Gets a list of IConstraint objects from an IObjectList instance.
		/// </summary>
		/// <param name="objectList">The IObjectList instance to retrieve constraints from its objects.</param>
		/// <param name="constraints">An ArrayList which will contain IConsraint objects upon method return.</param>
		public void GetConstraintsForObjects (Eco.ObjectRepresentation.IObjectList objectList, ref System.Collections.ArrayList constraints) {
			// Each object's constraints are appended in list order, so the result for an object
			// list is the per-object lists joined together.
			foreach( Eco.ObjectRepresentation.IObject instance in objectList ) GetConstraintsForObject( instance, ref constraints );
		}

		/// <summary>
		/// Gets a list of IConstraint objects from an IObjectList instance.
		/// </summary>
		/// <param name="objectList">The IObjectList instance to retrieve constraints from its objects.</param>
		/// <param name="constraints">A List which will contain IConsraint objects upon method return.</param>
		public void GetConstraintsForObjects (Eco.ObjectRepresentation.IObjectList objectList, System.Collections.Generic.List<ValvoTix.EcoExtensions.Validation.IConstraint> constraints) {
			// An empty object list leaves the caller's list unchanged.
			foreach( Eco.ObjectRepresentation.IObject instance in objectList ) GetConstraintsForObject( instance, constraints );
		}

		/// <summary>
		/// Allows you to hook into contraint creation and return your own type of
		/// constraint.
		/// </summary>
		public	event CreateConstraintHandler CreateConstraint;

		/// <summary>
		/// Raises the CreateConstraint event and if Constraint is not given by the event delegate
		/// it will return a default Constraint object.
		/// </summary>
		/// <param name="instance">the object for which a constraint is to be retrieved</param>
		/// <param name="name">the name of the</param>
		/// <param name="expression">the expression to evaluate.</param>
		/// <returns>the IConstraint object given by the event delegate; a default Constraint object otherwise.</returns>
		protected virtual ValvoTix.EcoExtensions.Validation.IConstraint OnCreateConstraint(Eco.ObjectRepresentation.IObject instance, string name, string expression) {
			ValvoTix.EcoExtensions.Validation.IConstraint constraint = null;

			// Args are built only when a handler is attached, so empty names and expressions reach
			// the default constraint without an exception when no one listens.
			if( CreateConstraint != null ) {
				CreateConstraintArgs cea = new CreateConstraintArgs(instance,name,expression);
				// With several handlers attached, the Constraint value left by the last one to run
				// is the one used.
				CreateConstraint(this,cea);
				constraint = cea.Constraint;
			}

			// A handler that leaves Constraint null falls back to the default, so callers never
			// get null entries.
			if( constraint  == null  ) {
				Constraint defConstraint = new Constraint();
				defConstraint.Instance = instance;
				defConstraint.Name = name;
				defConstraint.Expression = expression;

				constraint = defConstraint;
			}

			return constraint;
		}
	}
}
