using System;
using System.Collections.Generic;
using System.Drawing;
using core.compilers;
using Xunit;

namespace ProTrader.Tests.Compiler
{
	public class CompilerTests
	{
		private const string Indicator =
			"// moving average\n" +
			"#property indicator_chart_window\n" +
			"#define SHIFT 0\n" +
			"extern int Period = 14;\n" +
			"extern color LineColor = C'255,0,0';\n" +
			"double Buffer[];\n" +
			"double Average(double& values[], int count, int from)\n" +
			"{\n" +
			"   double sum = 0;\n" +
			"   int i;\n" +
			"   for (i = 0; i < count; i++)\n" +
			"      sum += values[from + i];\n" +
			"   return (sum / count);\n" +
			"}\n" +
			"int start()\n" +
			"{\n" +
			"   int i = Bars - Period;\n" +
			"   while (i >= SHIFT) { Buffer[i] = Average(Close, Period, i); i--; }\n" +
			"   return 0;\n" +
			"}\n";

		// the language's own names, given to scripts by a unit compiled before them
		private static core.compilers.Compiler NewCompiler()
		{
			core.compilers.Compiler system = new core.compilers.Compiler(DefaultGrammar.Rules, new Tokenizer(), new UnitContextProcessor());
			CompileResult names = system.Compile("double Close[]; int Bars;");
			Assert.Null(names.ErrorCode);
			return new core.compilers.Compiler(DefaultGrammar.Rules, new Tokenizer(), new UnitContextProcessor(names.CompiledUnit));
		}

		private static string Text(List<Token> tokens)
		{
			return string.Join(" ", tokens.ConvertAll(t => t.ToString()).ToArray());
		}

		[Fact]
		public void IndicatorScriptCompilesToItsUnits()
		{
			CompileResult cr = NewCompiler().Compile(Indicator);

			Assert.Null(cr.ErrorCode);
			Unit unit = cr.CompiledUnit;
			ConstDescriptor shift = (ConstDescriptor)Assert.Single(unit.Constants);
			Assert.Equal("SHIFT", shift.Name);
			Assert.Equal(0, shift.Value);

			Assert.Equal(new[] { "Period", "LineColor", "Buffer" }, unit.Variables.ConvertAll(d => d.Name).ToArray());
			VarDescriptor period = (VarDescriptor)unit.Find("Period");
			Assert.Equal(typeof(int), period.Type);
			Assert.Equal(14, period.Value);
			Assert.Equal(Descriptor.PUBLIC, period.AccessType);
			Assert.Equal(Color.FromArgb(255, 0, 0), ((VarDescriptor)unit.Find("LineColor")).Value);
			Assert.Equal(typeof(double[]), ((VarDescriptor)unit.Find("Buffer")).Type);

			Assert.Equal(new[] { "Average", "start" }, unit.Functions.ConvertAll(d => d.Name).ToArray());
			FuncDescriptor average = (FuncDescriptor)unit.Find("Average");
			Assert.Equal(typeof(double), average.ReturnType);
			Assert.Equal(new[] { "values", "count", "from" }, average.FormalParams.ConvertAll(d => d.Name).ToArray());
			FormalParam values = (FormalParam)average.FormalParams[0];
			Assert.Equal(FormalParam.BY_REF, values.ParamType);
			Assert.Equal(typeof(double[]), values.Type);
			Assert.Equal(FormalParam.BY_VALUE, ((FormalParam)average.FormalParams[1]).ParamType);
			Assert.Equal(new[] { "sum", "i" }, average.InnerDescriptors.ConvertAll(d => d.Name).ToArray());
			Assert.Empty(((FuncDescriptor)unit.Find("start")).FormalParams);
			// the call's arguments come before it, with their count
			Assert.Equal("Buffer i [] Close Period i Average =", Text(((FuncDescriptor)unit.Find("start")).Expressions[2]));
		}

		[Fact]
		public void WrongScriptGivesTheErrorAndItsPosition()
		{
			string text = "extern int Period = 14\ndouble Buffer[];";

			CompileResult cr = NewCompiler().Compile(text);

			Assert.Empty(cr.CompiledUnit.Descriptors);
			Assert.Equal("double", cr.ErrorCode.ToString());
			Assert.Equal(text.IndexOf("double"), cr.ErrorCode.Position);
		}

		[Fact]
		public void UndeclaredNameIsTheError()
		{
			string text = "int start() { int i = Bars; return (Volume[i]); }";

			CompileResult cr = NewCompiler().Compile(text);

			Assert.Equal("Volume", cr.ErrorCode.ToString());
			Assert.Equal(text.IndexOf("Volume"), cr.ErrorCode.Position);
		}

		[Fact]
		public void RpnKeepsPrecedenceAndGroupsFromTheLeft()
		{
			CompileResult cr = NewCompiler().Compile("double f(double a, double b) { return -a - b * Close[0] + a; }");

			List<Token> rpn = ((FuncDescriptor)cr.CompiledUnit.Find("f")).Expressions[0];
			Assert.Equal("a - b Close 0 [] * - a +", Text(rpn));
			Assert.Equal(1, rpn[1].Value);
			Assert.Equal(2, rpn[6].Value);
		}
	}
}
