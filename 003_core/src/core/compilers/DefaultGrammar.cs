namespace core.compilers
{
    /// <summary>
    /// The grammar of the script language (PTL, MQL4-like) for the Compiler: constants (#define), global and
    /// extern variables, functions with their formal parameters and bodies. Expressions are operands joined by
    /// operators; their order (precedence) comes from the Compiler's reverse Polish form.
    /// </summary>
    public class DefaultGrammar
    {
        private DefaultGrammar()
        {
        }

        public readonly static string[] Rules = new string[]
        {
            "<module> ::= <items>",
            "<items> ::= <item> <items> |",
            "<item> ::= <const_decl> | <property> | <var_decl> | <func_decl>",
            "<const_decl> ::= # define <name> <literal>",
            "<property> ::= # property <#Identifier> <literal> | # property <#Identifier>",
            "<var_decl> ::= extern <type> <declarators> ; | static <type> <declarators> ; | <type> <declarators> ;",
            "<declarators> ::= <declarator> , <declarators> | <declarator>",
            "<declarator> ::= <name> [ <#Literal> ] | <name> [ ] | <name> = <literal> | <name>",
            "<func_decl> ::= <type> <name> ( <params> ) <block>",
            "<params> ::= <param> , <params> | <param> |",
            "<param> ::= <type> & <name> [ ] | <type> & <name> | <type> <name> [ ] | <type> <name>",
            "<type> ::= int | double | string | bool | char | color | datetime | void",
            "<literal> ::= - <#Literal> | <#Literal>",
            "<block> ::= { <statements> }",
            "<statements> ::= <statement> <statements> |",
            "<statement> ::= <local_decl> | <block> | if ( <expr> ) <statement> else <statement> | if ( <expr> ) <statement>"
                + " | while ( <expr> ) <statement> | for ( <opt_expr> ; <opt_expr> ; <opt_expr> ) <statement>"
                + " | return <expr> ; | return ; | break ; | continue ; | <expr> ;",
            "<local_decl> ::= static <type> <locals> ; | <type> <locals> ;",
            "<locals> ::= <local> , <locals> | <local>",
            "<local> ::= <name> [ <#Literal> ] | <name> = <expr> | <name>",
            "<opt_expr> ::= <expr> |",
            "<expr> ::= <operand> <binop> <expr> | <operand>",
            "<binop> ::= = | += | -= | *= | /= | || | && | == | != | < | > | <= | >= | + | - | * | / | %",
            "<operand> ::= ( <expr> ) | - <operand> | ! <operand> | <call> | <ref> [ <expr> ] | <ref> ++ | <ref> -- | <ref> | <#Literal>",
            "<call> ::= <ref> ( <args> )",
            "<args> ::= <expr> , <args> | <expr> |",
            "<ref> ::= <#Identifier>",
            "<name> ::= <#Identifier>"
        };
    }
}
