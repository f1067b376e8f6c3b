/*
 * Defines provider objects derived from WMSProviderBase, each identified by a Guid. WMSProvider
 * takes its Guid from the caller and passes it to the base constructor. WMSProvider1 through
 * WMSProvider20 each hard-code one Guid and return it from the overridden Id property. Each also
 * exposes a single shared object through a static Instance field, and its private constructor
 * prevents any other instances.
 */
using System;


namespace  Pellavo.Data.Rules
{



	/// <summary>
	/// Unlike the numbered classes, any number of these can be created, and this class does not
	/// override Id. What happens to the Guid passed in is decided by WMSProviderBase.
	/// </summary>
	public class  WMSProvider :WMSProviderBase 
	{
		public WMSProvider(Guid id):base(id)
		{
		}
	}

	public class WMSProvider1 : WMSProviderBase
	{

		/// <summary>
		/// C# runs this field initializer before the base constructor, so Id already returns this
		/// value if the base constructor reads it.
		/// </summary>
		private readonly Guid id = new Guid("CAF1D2FB-FA91-0576-A1BB-FB43128EBCFF");

		/// <summary>
		/// Because it is private, this constructor is reachable only from the Instance initializer
		/// below.
		/// </summary>
		private WMSProvider1()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		/// <summary>
		/// Created once, during type initialization; every access returns this same object.
		/// </summary>
		public static readonly WMSProvider1 Instance = new WMSProvider1();

	}

	public class WMSProvider2 : WMSProviderBase
	{

		/// <summary>
		/// Each numbered class carries a distinct Guid, so Id tells the singletons apart.
		/// </summary>
		private readonly Guid id = new Guid("CAF1D2FC-92EA-6DEE-98AB-A3CBD9D28093");

		private WMSProvider2()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider2 Instance = new WMSProvider2();

	}

	public class WMSProvider3 : WMSProviderBase
	{

		/// <summary>
		/// Same pattern as WMSProvider1: a readonly instance field, though only one instance ever
		/// exists.
		/// </summary>
		private readonly Guid id = new Guid("CAF1D2FD-9796-B5A9-CAF1-B03CB24D764B");

		private WMSProvider3()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider3 Instance = new WMSProvider3();

	}

	public class WMSProvider4 : WMSProviderBase
	{

		private readonly Guid id = new Guid("CAF1D2FE-012F-C023-E6C2-908F10676785");

		private WMSProvider4()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider4 Instance = new WMSProvider4();

	}

	public class WMSProvider5 : WMSProviderBase
	{

		private readonly Guid id = new Guid("CAF1D2FF-903A-DB5E-7089-E5673FF4E272");

		private WMSProvider5()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider5 Instance = new WMSProvider5();

	}

	public class WMSProvider6 : WMSProviderBase
	{

		private readonly Guid id = new Guid("EC9FC7A0-BB93-B990-AC6F-1C168E35321C");

		private WMSProvider6()
		{
		}

		/// <summary>
		/// The field is readonly, so Id cannot change after construction.
		/// </summary>
		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider6 Instance = new WMSProvider6();

	}

	public class WMSProvider7 : WMSProviderBase
	{

		private readonly Guid id = new Guid("EC9FC7A1-F063-E8A4-93D2-4FC069EF1774");

		private WMSProvider7()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider7 Instance = new WMSProvider7();

	}

	public class WMSProvider8 : WMSProviderBase
	{

		private readonly Guid id = new Guid("EC9FC7A2-FB8C-8388-7F36-23C99816EB98");

		private WMSProvider8()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider8 Instance = new WMSProvider8();

	}

	public class WMSProvider9 : WMSProviderBase
	{

		private readonly Guid id = new Guid("EC9FC7A3-CA73-0269-1A2B-F44BB45EB43B");

		private WMSProvider9()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider9 Instance = new WMSProvider9();

	}

	public class WMSProvider10 : WMSProviderBase
	{

		/// <summary>
		/// The Guid constructor accepts both uppercase and lowercase hex, so the lowercase literals
		/// used from here on parse the same way as the earlier uppercase ones.
		/// </summary>
		private readonly Guid id = new Guid("481cb73c-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider10()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider10 Instance = new WMSProvider10();

	}

	public class WMSProvider11 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cb994-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider11()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		/// <summary>
		/// Because the field is static readonly, callers cannot replace the Instance reference
		/// after it is set.
		/// </summary>
		public static readonly WMSProvider11 Instance = new WMSProvider11();

	}

	public class WMSProvider12 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cbd22-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider12()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider12 Instance = new WMSProvider12();

	}

	public class WMSProvider13 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cbe80-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider13()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider13 Instance = new WMSProvider13();

	}

	public class WMSProvider14 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cbfc0-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider14()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider14 Instance = new WMSProvider14();

	}

	public class WMSProvider15 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cc0ec-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider15()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider15 Instance = new WMSProvider15();

	}

	public class WMSProvider16 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cc20e-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider16()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider16 Instance = new WMSProvider16();

	}

	public class WMSProvider17 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cc330-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider17()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider17 Instance = new WMSProvider17();

	}

	public class WMSProvider18 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cc452-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider18()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider18 Instance = new WMSProvider18();

	}

	public class WMSProvider19 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481cc998-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider19()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		public static readonly WMSProvider19 Instance = new WMSProvider19();

	}

	public class WMSProvider20 : WMSProviderBase
	{

		private readonly Guid id = new Guid("481ccaf6-bd04-11e4-8dfc-aa07a5b093db");

		private WMSProvider20()
		{
		}

		public override Guid Id {
			get { return id;}
		}

		/// <summary>
		/// This is the last of the fixed singletons. Adding another means writing a new class with
		/// its own unique Guid and the same three members.
		/// </summary>
		public static readonly WMSProvider20 Instance = new WMSProvider20();

	}
}
