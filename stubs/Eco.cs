// Stand-in for the Eco object framework, which can't be had here: only the members that the
// library calls, and plain classes to make objects of modelled classes with. OCL expressions are
// evaluated by NCalc.
using System.Collections.Generic;

namespace Eco.ObjectRepresentation {
	/// <summary>
	/// A value or an object.
	/// </summary>
	public interface IElement {
		/// <summary>
		/// The plain value of the element.
		/// </summary>
		object AsObject { get; }
	}

	/// <summary>
	/// An object of a modelled class.
	/// </summary>
	public interface IObject : Eco.ObjectRepresentation.IElement {
		/// <summary>
		/// True once the object is deleted.
		/// </summary>
		bool Deleted { get; }
		/// <summary>
		/// The modelled class of the object.
		/// </summary>
		Eco.UmlRt.UmlClass UmlType { get; }
		/// <summary>
		/// The services of the object's space.
		/// </summary>
		Eco.Services.EcoServiceProvider ServiceProvider { get; }
	}

	/// <summary>
	/// A list of objects.
	/// </summary>
	public interface IObjectList : System.Collections.Generic.IEnumerable<Eco.ObjectRepresentation.IObject> {
	}

	/// <summary>
	/// A plain value.
	/// </summary>
	public class Element : Eco.ObjectRepresentation.IElement {
		private readonly object value;

		/// <summary>
		/// Initializes a new instance of Element holding value.
		/// </summary>
		public Element( object value ) {
			this.value = value;
		}

		/// <summary>
		/// The plain value of the element.
		/// </summary>
		public object AsObject {
			get { return value; }
		}
	}

	/// <summary>
	/// An object holding its attribute values by name.
	/// </summary>
	public class EcoObject : Eco.ObjectRepresentation.IObject {
		private readonly Eco.UmlRt.UmlClass umlType;
		private readonly Eco.Services.EcoServiceProvider serviceProvider = new Eco.Services.EcoServiceProvider();

		/// <summary>
		/// The attribute values by attribute name.
		/// </summary>
		public readonly Dictionary<string, object> Attributes = new Dictionary<string, object>();

		/// <summary>
		/// Initializes a new instance of EcoObject of the class umlType.
		/// </summary>
		public EcoObject( Eco.UmlRt.UmlClass umlType ) {
			this.umlType = umlType;
		}

		/// <summary>
		/// True once the object is deleted.
		/// </summary>
		public bool Deleted { get; set; }

		/// <summary>
		/// The modelled class of the object.
		/// </summary>
		public Eco.UmlRt.UmlClass UmlType {
			get { return umlType; }
		}

		/// <summary>
		/// The services of the object's space.
		/// </summary>
		public Eco.Services.EcoServiceProvider ServiceProvider {
			get { return serviceProvider; }
		}

		/// <summary>
		/// The object itself.
		/// </summary>
		public object AsObject {
			get { return this; }
		}
	}

	/// <summary>
	/// A list of objects.
	/// </summary>
	public class ObjectList : List<Eco.ObjectRepresentation.IObject>, Eco.ObjectRepresentation.IObjectList {
	}
}

namespace Eco.UmlRt {
	/// <summary>
	/// A constraint modelled on a class.
	/// </summary>
	public interface IConstraint {
		/// <summary>
		/// The name of the constraint.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// The OCL expression of the constraint.
		/// </summary>
		Eco.UmlRt.OclExpression Body { get; }
	}

	/// <summary>
	/// An OCL expression.
	/// </summary>
	public class OclExpression {
		/// <summary>
		/// The OCL text.
		/// </summary>
		public readonly string Body;

		/// <summary>
		/// Initializes a new instance of OclExpression with the OCL text body.
		/// </summary>
		public OclExpression( string body ) {
			Body = body;
		}
	}

	/// <summary>
	/// A modelled class holding its constraints in model order.
	/// </summary>
	public class UmlClass {
		private readonly List<Eco.UmlRt.IConstraint> constraints = new List<Eco.UmlRt.IConstraint>();

		/// <summary>
		/// The constraints of the class, in model order.
		/// </summary>
		public IList<Eco.UmlRt.IConstraint> Constraints {
			get { return constraints; }
		}

		/// <summary>
		/// Adds a constraint named name with the OCL text body.
		/// </summary>
		public void AddConstraint( string name, string body ) {
			constraints.Add( new UmlConstraint( name, new Eco.UmlRt.OclExpression( body ) ) );
		}

		private class UmlConstraint : Eco.UmlRt.IConstraint {
			private readonly string name;
			private readonly Eco.UmlRt.OclExpression body;

			public UmlConstraint( string name, Eco.UmlRt.OclExpression body ) {
				this.name = name;
				this.body = body;
			}

			public string Name {
				get { return name; }
			}

			public Eco.UmlRt.OclExpression Body {
				get { return body; }
			}
		}
	}
}

namespace Eco.Services {
	/// <summary>
	/// Evaluates OCL expressions.
	/// </summary>
	public interface IOclService {
		/// <summary>
		/// Evaluates expression on root.
		/// </summary>
		Eco.ObjectRepresentation.IElement Evaluate( Eco.ObjectRepresentation.IElement root, string expression );
	}

	/// <summary>
	/// The services of an object space.
	/// </summary>
	public class EcoServiceProvider {
		private readonly Eco.Services.IOclService oclService = new OclService();

		/// <summary>
		/// Returns the service of type T, or null where there is none.
		/// </summary>
		public T GetEcoService<T>() where T : class {
			return oclService as T;
		}

		private class OclService : Eco.Services.IOclService {
			public Eco.ObjectRepresentation.IElement Evaluate( Eco.ObjectRepresentation.IElement root, string expression ) {
				// NCalc shares OCL's operators but not its navigation: self.Name is the root's Name.
				NCalc.Expression ncalc = new NCalc.Expression( System.Text.RegularExpressions.Regex.Replace( expression, @"\bself\.", "" ) );
				foreach( KeyValuePair<string, object> attribute in ( (Eco.ObjectRepresentation.EcoObject) root.AsObject ).Attributes )
					ncalc.Parameters[ attribute.Key ] = attribute.Value;
				return new Eco.ObjectRepresentation.Element( ncalc.Evaluate() );
			}
		}
	}
}

namespace Eco.Globalization {
	/// <summary>
	/// A designer category named by a key of a string-resource class.
	/// </summary>
	public class LocalizableCategoryAttribute : System.ComponentModel.CategoryAttribute {
		/// <summary>
		/// Initializes a new instance of LocalizableCategoryAttribute for the key category of resourceClass.
		/// </summary>
		public LocalizableCategoryAttribute( System.Type resourceClass, string category ) : base( category ) {
		}
	}
}

namespace Eco.Handles {
	/// <summary>
	/// The string resources of the handles, which the stand-in does not hold.
	/// </summary>
	public class HandlesStringRes {
	}
}
