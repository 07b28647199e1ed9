namespace ValvoTix.EcoExtensions.Validation {
	/// <summary>
	/// A method that represents a delegate for the CreateConstraint event.
	/// </summary>
	public delegate void CreateConstraintHandler(object sender, CreateConstraintArgs e);
}
