create table b_login_web (
  F_AgentID nvarchar,
  F_UserName nvarchar not null,
  F_Password nvarchar,
  F_UserType nvarchar,
  F_Email nvarchar,
  F_RecUserID nvarchar,
  F_RecClient nvarchar,
  F_RecDateTime datetime not null,
  F_RecStatus nvarchar,
  primary key (F_UserName)
);

create table c_pol_web (
  c_bun nvarchar,
  s_type nvarchar,
  e_pol_no nvarchar not null,
  e_barcode nvarchar,
  f_calc_type nvarchar,
  d_begin datetime not null,
  d_end datetime not null,
  d_issue datetime not null,
  d_agree datetime not null,
  f_agen_type nvarchar,
  i_ag nvarchar,
  c_ag_name nvarchar,
  c_ag_lastname nvarchar,
  c_ag_licence nvarchar,
  i_initial nvarchar,
  c_name nvarchar,
  c_lastname nvarchar,
  c_address1 nvarchar,
  c_address2 nvarchar,
  i_province nvarchar,
  i_zipcode nvarchar,
  c_licence nvarchar,
  i_prov_licence nvarchar,
  i_car_make nvarchar,
  i_car_model nvarchar,
  c_chassis nvarchar,
  c_body nvarchar,
  c_engine nvarchar,
  c_color nvarchar,
  i_veh nvarchar,
  i_usage nvarchar,
  i_veh_size nvarchar,
  q_disp int not null,
  q_seat int not null,
  q_gvw decimal not null,
  m_pm decimal not null,
  p_disc_direct decimal not null,
  m_disc_direct decimal not null,
  m_duty decimal not null,
  p_vat decimal not null,
  m_tax decimal not null,
  m_gross decimal not null,
  e_bookno nvarchar,
  e_receipt nvarchar,
  f_status int not null,
  d_key datetime not null,
  i_key nvarchar,
  d_send_pol datetime not null,
  i_send_pol nvarchar,
  n_usage nvarchar,
  i_ag_main nvarchar,
  f_transfer nvarchar,
  d_transfer datetime not null,
  f_Export nvarchar,
  d_Export datetime,
  c_citizen_id nvarchar,
  i_district nvarchar,
  i_subdistrict nvarchar,
  primary key (e_pol_no)
);

create table c_stick_web (
  c_year nvarchar,
  s_type nvarchar,
  e_pol_no nvarchar not null,
  i_ag nvarchar,
  e_barcode nvarchar,
  e_bookno nvarchar,
  e_receipt nvarchar,
  d_approve_withdraw datetime,
  i_approve_withdraw nvarchar,
  f_status nvarchar,
  d_status datetime,
  i_status nvarchar,
  i_control nvarchar,
  i_ag_sub nvarchar,
  f_transfer nvarchar,
  d_transfer datetime,
  d_upload_stick datetime,
  i_agen_code nvarchar,
  c_agen_codename nvarchar,
  i_agen_code_ nvarchar,
  f_receive_copy nvarchar,
  i_receive_copy nvarchar,
  d_receive_copy datetime,
  f_sticker_type nvarchar,
  f_pol_ctl nvarchar,
  e_order_no nvarchar,
  e_distribute_no nvarchar,
  primary key (e_pol_no)
);

create table e_run_no_stat (
  c_table nvarchar not null,
  s_year int not null,
  s_month int not null,
  n_last_no int not null,
  primary key (c_table, s_year, s_month)
);

create table ref_district (
  i_district nvarchar not null,
  c_district nvarchar,
  Prov_id nvarchar,
  i_create datetime,
  i_status datetime,
  d_create datetime,
  d_status datetime,
  primary key (i_district)
);

create table ref_province (
  Prov_Id nvarchar not null,
  Prov_Id_Motor nvarchar,
  Prov_Name nvarchar,
  Prov_Create_Date datetime,
  Prov_Update_Date datetime,
  Pro_Id_Risc nvarchar,
  i_region_doi nvarchar,
  i_country nvarchar,
  primary key (Prov_Id)
);

create table c_stick_distribute (
  e_distribute_no nvarchar not null,
  e_pol_no_begin nvarchar,
  e_pol_no_end nvarchar,
  i_ag nvarchar,
  i_ag_sub nvarchar,
  i_distribute nvarchar,
  d_distribute datetime,
  n_pol_dist int,
  s_type int,
  primary key (e_distribute_no)
);

create table b_agency_credit (
  c_agency nvarchar not null,
  m_cash decimal,
  m_premium decimal,
  m_tmpfacility decimal,
  m_cash_remain decimal,
  primary key (c_agency)
);

create table l_login (
  F_RecNo integer primary key autoincrement,
  F_SessionID nvarchar,
  F_AgentID nvarchar,
  F_UserName nvarchar,
  F_Login datetime not null,
  F_Logout datetime
);

create table c_stick_damage (
  e_pol_no nvarchar not null,
  i_ag nvarchar,
  i_ag_sub nvarchar,
  c_remark nvarchar,
  d_damage datetime,
  i_confirm nvarchar,
  f_confirm nvarchar,
  d_confirm datetime,
  primary key (e_pol_no)
);

create table b_agency_web (
  i_ag nvarchar not null,
  c_initial nvarchar,
  c_ag_name nvarchar,
  c_ag_lastname nvarchar,
  c_add1 nvarchar,
  c_add2 nvarchar,
  c_tel nvarchar,
  d_born datetime,
  c_idcard nvarchar,
  c_idcard_b nvarchar,
  d_idcard_st datetime,
  d_idcard_exp datetime,
  f_sale_prb nvarchar,
  m_cash decimal,
  i_cheque_no nvarchar,
  d_cheque_due datetime,
  m_cheque decimal,
  i_bank nvarchar,
  i_branch nvarchar,
  i_lg_code nvarchar,
  d_lg datetime,
  m_lg decimal,
  d_lg_due datetime,
  c_lg_bank nvarchar,
  c_lg_branch nvarchar,
  i_land_code nvarchar,
  i_land_no nvarchar,
  c_land_area nvarchar,
  c_land_add nvarchar,
  c_subdistrict nvarchar,
  i_district nvarchar,
  prov_id nvarchar,
  m_land decimal,
  c_pa_name nvarchar,
  d_update datetime,
  n_ratio_m int,
  n_ratio_o int,
  c_ag_licence nvarchar,
  c_taxagen nvarchar,
  F_RecUserID nvarchar,
  F_RecClient nvarchar,
  F_RecDateTime datetime,
  F_RecStatus nvarchar,
  F_ag_type nvarchar,
  primary key (i_ag)
);

create table T_AuthorizeUser (
  F_AgentID nvarchar not null,
  F_UserName nvarchar not null,
  F_Menu_ID nvarchar not null,
  F_Auth_Status nvarchar,
  F_RecUserID nvarchar,
  F_RecClient nvarchar,
  F_RecDateTime datetime not null,
  F_RecStatus nvarchar,
  primary key (F_AgentID, F_UserName, F_Menu_ID)
);

create table T_Menu (
  F_Menu_ID nvarchar not null,
  F_Menu_Name nvarchar,
  F_Menu_Group nvarchar,
  F_Menu_Status nvarchar,
  F_PageName nvarchar,
  F_RecUserID nvarchar,
  F_RecClient nvarchar,
  F_RecDateTime datetime not null,
  F_RecStatus nvarchar,
  primary key (F_Menu_ID)
);

create table T_News (
  F_NewsID nvarchar not null,
  F_News_Number int not null,
  F_Head nvarchar,
  F_Detail nvarchar,
  F_Pic_Path nvarchar,
  F_Page_Link nvarchar,
  F_RecUserID nvarchar,
  F_RecClient nvarchar,
  F_RecDateTime datetime not null,
  F_RecStatus nvarchar,
  primary key (F_NewsID)
);

create table MenuItems (
  Id integer primary key autoincrement,
  PageCode nvarchar,
  Title nvarchar,
  Description nvarchar,
  Url nvarchar,
  Target nvarchar,
  ParentMenuItemId int,
  Enable bit not null
);

create table UserTypes (
  TypeCode nvarchar not null,
  MenuItemId int not null,
  primary key (TypeCode, MenuItemId)
);
