/*
 * Checks that ModeledConstraintProvider turns each modelled constraint of an object's class into
 * one constraint, through both the generic-list overload and the ref ArrayList overload. The tests
 * build people from NewPerson and render results with Describe, so one expected string serves both
 * overloads. Each test gets fresh provider, list and arrayList fields, because xUnit makes a new
 * class instance per test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Eco.ObjectRepresentation;
using Eco.UmlRt;
using Xunit;

namespace ValvoTix.EcoExtensions.Validation.Tests {
	public class ModeledConstraintProviderTests {
		private readonly ModeledConstraintProvider provider = new ModeledConstraintProvider();
		private readonly List<ValvoTix.EcoExtensions.Validation.IConstraint> list = new List<ValvoTix.EcoExtensions.Validation.IConstraint>();
		/// <summary>
		/// Not readonly, because it is passed by ref to the ArrayList overloads.
		/// </summary>
		private ArrayList arrayList = new ArrayList();

		/// <summary>
		/// The second constraint has no "self." prefix. The expected strings show that each
		/// expression's text is kept as written.
		/// </summary>
		private static EcoObject NewPerson( int age ) {
			UmlClass person = new UmlClass();
			person.AddConstraint( "Adult", "self.Age >= 18" );
			person.AddConstraint( "WorkingAge", "Age < 65" );
			EcoObject instance = new EcoObject( person );
			instance.Attributes[ "Age" ] = age;
			return instance;
		}

		/// <summary>
		/// Takes IEnumerable so that it can read both the generic list and the ArrayList. The cast
		/// to EcoObject expects each constraint's Instance to be the object it was made for.
		/// </summary>
		private static string Describe( IEnumerable constraints ) {
			List<string> lines = new List<string>();
			foreach( ValvoTix.EcoExtensions.Validation.IConstraint constraint in constraints )
				lines.Add( constraint.Name + ": " + constraint.Expression + " on " + ( (EcoObject) constraint.Instance ).Attributes[ "Age" ] );
			return string.Join( "; ", lines );
		}

		[Fact]
		public void ObjectGetsOneConstraintPerModelledConstraintAppended() {
			EcoObject instance = NewPerson( 30 );
			EcoObject deleted = NewPerson( 40 );
			deleted.Deleted = true;
			// Three calls over two live objects give four entries per list, both copies from age
			// 30: results are appended, and the deleted object adds none.
			foreach( EcoObject each in new EcoObject[] { instance, deleted, instance } ) {
				provider.GetConstraintsForObject( each, list );
				provider.GetConstraintsForObject( each, ref arrayList );
			}

			string once = "Adult: self.Age >= 18 on 30; WorkingAge: Age < 65 on 30";
			Assert.Equal( once + "; " + once, Describe( list ) );
			Assert.Equal( once + "; " + once, Describe( arrayList ) );
		}

		[Fact]
		public void ObjectListJoinsLiveObjectsInListOrder() {
			EcoObject deleted = NewPerson( 40 );
			deleted.Deleted = true;
			// The deleted object is skipped, so 70's pair comes before 30's pair.
			ObjectList objects = new ObjectList { NewPerson( 70 ), deleted, NewPerson( 30 ) };
			provider.GetConstraintsForObjects( objects, list );
			provider.GetConstraintsForObjects( objects, ref arrayList );

			string expected = "Adult: self.Age >= 18 on 70; WorkingAge: Age < 65 on 70; Adult: self.Age >= 18 on 30; WorkingAge: Age < 65 on 30";
			Assert.Equal( expected, Describe( list ) );
			Assert.Equal( expected, Describe( arrayList ) );
		}

		[Fact]
		public void HandlerConstraintIsUsedAndNullFallsBackToDefault() {
			Constraint own = new Constraint();
			// For "WorkingAge" the handler leaves Constraint null, so the default constraint is
			// expected there.
			provider.CreateConstraint += delegate( object sender, CreateConstraintArgs e ) {
				if( e.Name == "Adult" ) e.Constraint = own;
			};
			provider.GetConstraintsForObject( NewPerson( 30 ), list );

			Assert.Same( own, list[ 0 ] );
			Assert.Equal( "WorkingAge: Age < 65 on 30", Describe( list.GetRange( 1, 1 ) ) );
		}

		[Fact]
		public void EmptyNameOrBodyThrowsOnlyWithAHandlerAttached() {
			UmlClass unnamed = new UmlClass();
			unnamed.AddConstraint( "", "Age > 0" );
			UmlClass empty = new UmlClass();
			empty.AddConstraint( "Empty", "" );
			provider.GetConstraintsForObject( new EcoObject( unnamed ), list );
			provider.GetConstraintsForObject( new EcoObject( empty ), list );
			// With no handler attached, an empty name or body still yields one constraint each.
			Assert.Equal( 2, list.Count );

			// Even a handler that does nothing makes the same empty inputs throw.
			provider.CreateConstraint += delegate { };
			Assert.Throws<ArgumentNullException>( () => provider.GetConstraintsForObject( new EcoObject( unnamed ), list ) );
			Assert.Throws<ArgumentNullException>( () => provider.GetConstraintsForObject( new EcoObject( empty ), list ) );
		}

		[Fact]
		public void DefaultConstraintChecksTheObjectAgainstItsExpression() {
			provider.GetConstraintsForObject( NewPerson( 70 ), list );

			// At age 70, "self.Age >= 18" holds but "Age < 65" does not.
			Assert.True( list[ 0 ].IsValid );
			Assert.False( list[ 1 ].IsValid );
		}

		[Fact]
		public void DesignerAttributesGiveToolboxItemCategoryAndBitmap() {
			AttributeCollection attributes = TypeDescriptor.GetAttributes( typeof( ModeledConstraintProvider ) );

			Assert.Equal( ToolboxItemAttribute.Default, attributes[ typeof( ToolboxItemAttribute ) ] );
			Assert.Equal( "ComponentCategoryValvoTix", ( (CategoryAttribute) attributes[ typeof( CategoryAttribute ) ] ).Category );
			Image image = ( (ToolboxBitmapAttribute) attributes[ typeof( ToolboxBitmapAttribute ) ] ).GetImage( typeof( ModeledConstraintProvider ) );
			Assert.Equal( new Size( 16, 16 ), image.Size );
		}
	}
}
