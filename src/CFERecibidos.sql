CREATE TABLE [CFERecibidos] (
	[EmpresaId] decimal(18,0) NOT NULL,
	[TipoCFE] smallint NOT NULL,
	[Serie] varchar(2) NOT NULL,
	[Nro] decimal(18,0) NOT NULL,
	[CFERecRUCEmisor] decimal(12,0) NOT NULL,
	[CFERecMoneda] varchar(3) NOT NULL,
	[CFERecTotalNeto] decimal(18,2) NOT NULL,
	[CFERecTotalIva] decimal(18,2) NOT NULL,
	[CFERecMontoTotal] decimal(18,2) NOT NULL,
	PRIMARY KEY ([EmpresaId], [TipoCFE], [Serie], [Nro])
);
