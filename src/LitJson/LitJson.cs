/*
 * Declares shared types of the LitJson JSON library: the IJsonWrapper interface for a value that
 * can act as a list, an ordered map or a scalar, the importer, exporter and wrapper-factory
 * delegates, enums for tokens and value types, and a struct that holds reflected member metadata.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;


//////////////////////////////////////////////////////////////////////
////////////////////////////// LitJson ///////////////////////////////
//////////////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace LitJson
{
	/// <summary>
	/// Joins IList and IOrderedDictionary so one value can serve as a JSON array or object; the Is
	/// properties and the Get and Set pairs cover the scalar kinds.
	/// </summary>
	public interface IJsonWrapper : IList, ICollection, IEnumerable, IOrderedDictionary, IDictionary
	{
		bool IsArray {
			get;
		}
		
		bool IsBoolean {
			get;
		}
		
		bool IsDouble {
			get;
		}
		
		bool IsInt {
			get;
		}
		
		bool IsLong {
			get;
		}
		
		bool IsObject {
			get;
		}
		
		bool IsString {
			get;
		}
		
		bool GetBoolean ();
		
		double GetDouble ();
		
		int GetInt ();
		
		JsonType GetJsonType ();
		
		long GetLong ();
		
		String GetString ();
		
		void SetBoolean (bool val);
		
		void SetDouble (double val);
		
		void SetInt (int val);
		
		void SetJsonType (JsonType type);
		
		void SetLong (long val);
		
		void SetString (String val);
		
		/// <summary>
		/// ToJson returns the text; the overload writes into an existing JsonWriter.
		/// </summary>
		String ToJson ();

		void ToJson (JsonWriter writer);
	}

	/// <summary>
	/// The public generic delegates take typed values; the internal non-generic ExporterFunc and
	/// ImporterFunc work on object.
	/// </summary>
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
	
	/// <summary>
	/// Called to create a new IJsonWrapper.
	/// </summary>
	public delegate IJsonWrapper WrapperFactory();
	
	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
	
	internal delegate object ImporterFunc (object input);
}
			
//////////////////////////////////////////////////////////////////////
////////////////////////////// LitJson ///////////////////////////////
//////////////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace LitJson
{
	/// <summary>
	/// Unlike JsonType, includes structural tokens for object and array starts and ends, property
	/// names, and null.
	/// </summary>
	public enum JsonToken
	{
		None,
		
		ObjectStart,
		PropertyName,
		ObjectEnd,
		
		ArrayStart,
		ArrayEnd,
		
		Int,
		Long,
		Double,
		
		String,
		
		Boolean,
		
		Null
	}
}
				
//////////////////////////////////////////////////////////////////////
////////////////////////////// LitJson ///////////////////////////////
//////////////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace LitJson
{
	/// <summary>
	/// Values start at 65536, one above the largest char value, so no member equals a char code;
	/// None is pinned to 65536 and the listed members count up from 65537.
	/// </summary>
	internal enum ParserToken
	{
		// Lexer tokens (see section A.1.1. of the BNF grammar)
		Number = 65537, True, False, Null, CharSeq, 
		
		// Single char
		Char, 
		
		// Parser Rules (see section A.2.1 of the BNF grammar
		Text, Object, ObjectPrime, Pair, PairRest, Array, ArrayPrime, Value, 
		ValueRest, String, 
		
		// Custom rule (to simplify some things)
		End, 
		
		// The empty rule 
		Epsilon, 
		
		// Lexer/parser stuff
		None = 65536
	}
}
				
//////////////////////////////////////////////////////////////////////
////////////////////////////// LitJson ///////////////////////////////
//////////////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace LitJson
{
	/// <summary>
	/// Kind of value an IJsonWrapper holds; None is the default zero value.
	/// </summary>
	public enum JsonType
	{
		None,
		
		Object,
		Array,
		String,
		
		Int,
		Long,
		Double,
		
		Boolean
	}
}
				
//////////////////////////////////////////////////////////////////////
////////////////////////////// LitJson ///////////////////////////////
//////////////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace LitJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
				
//////////////////////////////////////////////////////////////////////
////////////////////////////// LitJson ///////////////////////////////
//////////////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace LitJson
{
	/// <summary>
	/// Pairs a reflected member with a flag and its Type.
	/// </summary>
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}
}
