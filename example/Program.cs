namespace ValvoTix.EcoExtensions.Validation.Example {
	/// <summary>
	/// Prints the modelled constraints of an object and whether the object meets them.
	/// </summary>
	public class Program {
		/// <summary>
		/// Makes a person of 70 whose class models two constraints and validates it.
		/// </summary>
		public static void Main() {
			Eco.UmlRt.UmlClass person = new Eco.UmlRt.UmlClass();
			person.AddConstraint( "Adult", "self.Age >= 18" );
			person.AddConstraint( "WorkingAge", "self.Age < 65" );
			Eco.ObjectRepresentation.EcoObject instance = new Eco.ObjectRepresentation.EcoObject( person );
			instance.Attributes[ "Age" ] = 70;

			System.Collections.Generic.List<ValvoTix.EcoExtensions.Validation.IConstraint> constraints = new System.Collections.Generic.List<ValvoTix.EcoExtensions.Validation.IConstraint>();
			new ValvoTix.EcoExtensions.Validation.ModeledConstraintProvider().GetConstraintsForObject( instance, constraints );
			foreach( ValvoTix.EcoExtensions.Validation.IConstraint constraint in constraints )
				System.Console.WriteLine( "{0}: {1}: {2}", constraint.Name, constraint.Expression, constraint.IsValid );
		}
	}
}
