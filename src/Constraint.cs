namespace ValvoTix.EcoExtensions.Validation {
	/// <summary>
	/// The default constraint, which validates its instance by evaluating its expression on it.
	/// </summary>
	public class Constraint : ValvoTix.EcoExtensions.Validation.IConstraint {
		private Eco.ObjectRepresentation.IObject instance;
		private string name;
		private string expression;

		/// <summary>
		/// The object instance for which the constraint is defined on.
		/// </summary>
		public Eco.ObjectRepresentation.IObject Instance {
			get { return instance; }
			set { instance = value; }
		}

		/// <summary>
		/// The name of the constraint.
		/// </summary>
		public string Name {
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// A constraint expression.
		/// </summary>
		public string Expression {
			get { return expression; }
			set { expression = value; }
		}

		/// <summary>
		/// True upon validation of Instance, False otherwise.
		/// </summary>
		public bool IsValid {
			get { return (bool) Instance.ServiceProvider.GetEcoService<Eco.Services.IOclService>().Evaluate( Instance, Expression ).AsObject; }
		}
	}
}
